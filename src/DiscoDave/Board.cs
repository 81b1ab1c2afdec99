using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// An N x N grid of tiles, one unit apart and centred on the board's origin, each painted from
    /// the palette. Landing on the combo colour continues a combo; the board also holds the one
    /// coin and drives the spectrum visuals' colour.
    /// </summary>
    public class Board : MonoBehaviour
    {
        private const string TILE_TAG = "Tile";
        private const string COIN_TAG = "Coin";

        [SerializeField]
        private int _size = 5;

        [SerializeField]
        private Color[] _colors = { Color.red, Color.green, Color.blue, Color.yellow };

        [SerializeField]
        private float _colorstreakTime = 1.5f;

        [SerializeField]
        private int _streakParticleCount = 20;

        [SerializeField]
        private ParticleSystem _streakParticles;

        [SerializeField]
        private ParticleSystem _sparkles;

        /// <summary>
        /// Tile (x, z) is at index x * N + z.
        /// </summary>
        private Tile[] _tiles;
        private int _comboColorIndex;
        private GameObject _coin;
        private Tile _lastHit;
        private Coroutine _colorstreak;
        private SpectrumProcessor _spectrumProcessor;

        private void Awake()
        {
            _tiles = new Tile[_size * _size];
            float offset = (_size - 1) / 2f;
            for (int x = 0; x < _size; x++)
            {
                for (int z = 0; z < _size; z++)
                {
                    var tileObject = new GameObject("Tile " + x + "," + z);
                    tileObject.tag = TILE_TAG;
                    tileObject.transform.SetParent(transform, false);
                    tileObject.transform.localPosition = new Vector3(x - offset, 0f, z - offset);
                    tileObject.AddComponent<Renderer>();
                    _tiles[x * _size + z] = tileObject.AddComponent<Tile>();
                }
            }
        }

        public Material[] GetAllMaterials()
        {
            return _tiles.Select(tile => tile.Material).ToArray();
        }

        /// <summary>
        /// Paints every tile and draws a combo colour; the coin comes with the first landing.
        /// </summary>
        public void Initialize()
        {
            foreach (var tile in _tiles)
            {
                Repaint(tile);
            }
            SetComboColor(UnityEngine.Random.Range(0, _colors.Length));
        }

        public int GetComboColorIndex()
        {
            return _comboColorIndex;
        }

        public Color GetColor(int colorIndex)
        {
            return _colors[colorIndex];
        }

        /// <summary>
        /// True when the colour is the combo colour. The character then takes that colour, so the
        /// next combo colour is drawn among the others: the combo never asks for its own colour.
        /// </summary>
        public bool UpdateHit(Tile tile, int colorIndex)
        {
            _lastHit = tile;
            if (colorIndex != _comboColorIndex)
            {
                return false;
            }

            int next = UnityEngine.Random.Range(0, _colors.Length - 1);
            SetComboColor(next >= colorIndex ? next + 1 : next);
            if (SpectrumShown())
            {
                _spectrumProcessor.HighlightVisuals();
            }
            return true;
        }

        public void Repaint(Tile tile)
        {
            int colorIndex = UnityEngine.Random.Range(0, _colors.Length);
            tile.Paint(colorIndex, _colors[colorIndex]);
        }

        /// <summary>
        /// Puts the coin on a random tile other than the given one, unless a coin already lies on
        /// the board.
        /// </summary>
        public void PlaceCoin(Tile tile)
        {
            if (_coin != null)
            {
                return;
            }

            int index = UnityEngine.Random.Range(0, _tiles.Length - 1);
            if (index >= Array.IndexOf(_tiles, tile))
            {
                index++;
            }
            _coin = new GameObject("Coin");
            _coin.tag = COIN_TAG;
            _coin.transform.SetParent(_tiles[index].transform, false);
        }

        public void DestroyCoin()
        {
            if (_coin != null)
            {
                Destroy(_coin);
                _coin = null;
            }
        }

        /// <summary>
        /// The coin when it lies on the tile, else null.
        /// </summary>
        public GameObject GetCoin(Tile tile)
        {
            return _coin != null && _coin.transform.parent == tile.transform ? _coin : null;
        }

        /// <summary>
        /// The tile nearest to a world position; positions off the board give the nearest edge
        /// tile.
        /// </summary>
        public Tile GetTile(Vector3 position)
        {
            Vector3 local = position - transform.position;
            return _tiles[GridIndex(local.x) * _size + GridIndex(local.z)];
        }

        private int GridIndex(float local)
        {
            return Mathf.Clamp(Mathf.RoundToInt(local + (_size - 1) / 2f), 0, _size - 1);
        }

        /// <summary>
        /// Starts the colour-streak animation on the tiles of the combo colour and returns its
        /// length in seconds.
        /// </summary>
        public float HighlightComboIndicator()
        {
            StopColorstreakAnimation();
            _colorstreak = StartCoroutine(Colorstreak());
            return _colorstreakTime;
        }

        public void StopColorstreakAnimation()
        {
            if (_colorstreak != null)
            {
                StopCoroutine(_colorstreak);
                _colorstreak = null;
            }
            ShowPaint();
        }

        /// <summary>
        /// Unscaled time: the combo hint shows while the game slows to a stop.
        /// </summary>
        private IEnumerator Colorstreak()
        {
            for (float t = 0f; t < _colorstreakTime; t += Time.unscaledDeltaTime)
            {
                Color color = Color.Lerp(_colors[_comboColorIndex], Color.white, Mathf.PingPong(t * 4f, 1f));
                foreach (var tile in _tiles)
                {
                    if (tile.ColorIndex == _comboColorIndex)
                    {
                        tile.Show(color);
                    }
                }
                yield return null;
            }
            ShowPaint();
        }

        private void ShowPaint()
        {
            foreach (var tile in _tiles)
            {
                tile.Show(_colors[tile.ColorIndex]);
            }
        }

        /// <summary>
        /// Bursts from the tile of the last combo hit.
        /// </summary>
        public void EmitStreakParticles()
        {
            _streakParticles.transform.position = _lastHit.transform.position;
            _streakParticles.Emit(_streakParticleCount);
        }

        public void EmitSparkles(int count, Vector3 position, Color color)
        {
            _sparkles.transform.position = position;
            var main = _sparkles.main;
            main.startColor = color;
            _sparkles.Emit(count);
        }

        public void SetSpectrumProcessor(SpectrumProcessor spectrumProcessor)
        {
            _spectrumProcessor = spectrumProcessor;
        }

        private void SetComboColor(int colorIndex)
        {
            _comboColorIndex = colorIndex;
            if (SpectrumShown())
            {
                _spectrumProcessor.SetColor(_colors[colorIndex]);
            }
        }

        /// <summary>
        /// The processor of a hidden theme is left alone: its inactive visuals cannot animate.
        /// </summary>
        private bool SpectrumShown()
        {
            return _spectrumProcessor != null && _spectrumProcessor.gameObject.activeInHierarchy;
        }
    }
}
