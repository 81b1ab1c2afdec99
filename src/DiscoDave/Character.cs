using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// The character holder: it bounces on its own with a fixed jump period, moves one tile per
    /// Move during a jump and, on each landing, queues the coin lying on that tile and then the
    /// tile itself for GetInteractions.
    /// </summary>
    public class Character : MonoBehaviour
    {
        /// <summary>
        /// Phases this close to the top of the jump (0.5) count as high.
        /// </summary>
        private const float HIGH_PHASE = 0.1f;
        private const float LIMB_ANGLE = 60f;

        [SerializeField]
        private float _jumpPeriod = 0.6f;

        [SerializeField]
        private float _jumpHeight = 1.5f;

        /// <summary>
        /// Degrees per second of spin added by each combo step.
        /// </summary>
        [SerializeField]
        private float _rollSpeedPerStep = 90f;

        [SerializeField]
        private Renderer _comboColor;

        private Transform _leftArm;
        private Transform _rightArm;
        private Transform _leftLeg;
        private Transform _rightLeg;

        private Board _board;
        private Queue<GameObject> _interactions = new Queue<GameObject>();
        /// <summary>
        /// Jump progress from 0 (take-off) to 1 (landing).
        /// </summary>
        private float _phase;
        private float _moveStartPhase;
        private Vector3 _from;
        private Vector3 _to;
        private int _comboRoll;

        public int BoardColorIndex { get; private set; }

        /// <summary>
        /// Takes the visual as a child; any limb may be null.
        /// </summary>
        public void Init(Transform body, Transform leftArm, Transform rightArm, Transform leftLeg, Transform rightLeg)
        {
            body.SetParent(transform, false);
            _leftArm = leftArm;
            _rightArm = rightArm;
            _leftLeg = leftLeg;
            _rightLeg = rightLeg;
        }

        /// <summary>
        /// Starts at the top of a jump above the centre tile with no colour (-1), so the first
        /// landing is safe.
        /// </summary>
        public void Initialize(DiscoAudio audio)
        {
            _board = FindObjectOfType<Board>();
            _from = _to = _board.GetTile(_board.transform.position).transform.position;
            _phase = 0.5f;
            BoardColorIndex = -1;
            Place();
        }

        /// <summary>
        /// Heads one tile further along the direction, kept on the board, arriving at the landing.
        /// </summary>
        public void Move(Vector3 direction, Board board)
        {
            _board = board;
            _from = GroundPosition();
            _moveStartPhase = _phase;
            _to = board.GetTile(_to + direction).transform.position;
        }

        public bool IsHigh()
        {
            return Mathf.Abs(_phase - 0.5f) < HIGH_PHASE;
        }

        public Queue<GameObject> GetInteractions()
        {
            return _interactions;
        }

        /// <summary>
        /// Keeps the tile's colour index and shows the combo colour, tinted by the given colour.
        /// </summary>
        public void ChangeColor(int colorIndex, int comboColorIndex, Color color)
        {
            BoardColorIndex = colorIndex;
            _comboColor.material.color = _board.GetColor(comboColorIndex) * color;
        }

        public void IncreaseComboRoll()
        {
            _comboRoll++;
        }

        public void DecreaseComboRoll()
        {
            _comboRoll = Mathf.Max(0, _comboRoll - 1);
        }

        public void ResetComboRoll()
        {
            _comboRoll = 0;
        }

        public void Die()
        {
            enabled = false;
        }

        private void Update()
        {
            _phase += Time.deltaTime / _jumpPeriod;
            if (_phase >= 1f)
            {
                _phase -= 1f;
                Land();
            }
            Place();
            transform.Rotate(0f, _comboRoll * _rollSpeedPerStep * Time.deltaTime, 0f);
        }

        private void Land()
        {
            _from = _to;
            _moveStartPhase = 0f;
            Tile tile = _board.GetTile(_to);
            GameObject coin = _board.GetCoin(tile);
            if (coin != null)
            {
                _interactions.Enqueue(coin);
            }
            _interactions.Enqueue(tile.gameObject);
        }

        private Vector3 GroundPosition()
        {
            return Vector3.Lerp(_from, _to, (_phase - _moveStartPhase) / (1f - _moveStartPhase));
        }

        /// <summary>
        /// A parabola over the ground point; the arms rise and the legs tuck towards the top.
        /// </summary>
        private void Place()
        {
            float height = 4f * _phase * (1f - _phase);
            transform.position = GroundPosition() + Vector3.up * (_jumpHeight * height);
            Swing(_leftArm, LIMB_ANGLE * height);
            Swing(_rightArm, -LIMB_ANGLE * height);
            Swing(_leftLeg, -LIMB_ANGLE * 0.5f * height);
            Swing(_rightLeg, LIMB_ANGLE * 0.5f * height);
        }

        private static void Swing(Transform limb, float angle)
        {
            if (limb != null)
            {
                limb.localRotation = Quaternion.Euler(0f, 0f, angle);
            }
        }
    }
}
