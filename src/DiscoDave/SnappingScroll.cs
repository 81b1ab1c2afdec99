using System.Collections.Generic;
using UnityEngine;

namespace DiscoDave
{
    /// <summary>
    /// Horizontal list of items that follows a mouse drag and, on release, snaps to the nearest
    /// item and raises OnItemFocus with its index. The snapped item is drawn at the snapped scale.
    /// </summary>
    public class SnappingScroll : MonoBehaviour
    {
        /// <summary>
        /// The first child: the items are laid out under it, and it moves as the list scrolls.
        /// </summary>
        [SerializeField]
        Transform _content;

        public ScrollFocusEvent OnItemFocus { get; set; }

        List<Transform> _items = new List<Transform>();
        ScrollLayoutParams _layout;
        ScrollState _state;
        bool _dragging;
        float _dragStartX;
        float _contentStartX;
        bool _focusPending;

        /// <summary>
        /// Lays the items out one spacing apart and snaps to the first; its focus is raised on the
        /// next Update, so a handler set right after Init still receives it.
        /// </summary>
        public void Init(IEnumerable<GameObject> items, ScrollLayoutParams layoutParams)
        {
            _layout = layoutParams;
            _items.Clear();
            foreach (var item in items)
            {
                item.transform.SetParent(_content, false);
                item.transform.localPosition = new Vector3(_items.Count * _layout.ItemSpacing, 0, 0);
                _items.Add(item.transform);
            }
            _dragging = false;
            SnapTo(0);
        }

        public ScrollState GetState()
        {
            return _state;
        }

        /// <summary>
        /// Reads the mouse as MouseSwipe does: a press starts a drag, holding moves the list by the
        /// horizontal distance dragged, kept within the first and last item, and releasing snaps.
        /// </summary>
        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                _dragging = true;
                _dragStartX = Input.mousePosition.x;
                _contentStartX = _content.localPosition.x;
                _state.Snapped = false;
            }

            if (_dragging && Input.GetMouseButton(0))
            {
                float x = _contentStartX + Input.mousePosition.x - _dragStartX;
                MoveContent(Mathf.Clamp(x, -(_items.Count - 1) * _layout.ItemSpacing, 0));
            }
            else if (_dragging)
            {
                _dragging = false;
                int nearest = Mathf.RoundToInt(-_content.localPosition.x / _layout.ItemSpacing);
                SnapTo(Mathf.Clamp(nearest, 0, _items.Count - 1));
            }

            if (_focusPending)
            {
                _focusPending = false;
                OnItemFocus.Invoke(_state.SnappedItemIndex);
            }
        }

        void SnapTo(int index)
        {
            MoveContent(-index * _layout.ItemSpacing);
            _state = new ScrollState { Snapped = true, SnappedItemIndex = index };
            _focusPending = true;
        }

        /// <summary>
        /// Each item's scale goes from the snapped scale at the centre to the normal scale one
        /// spacing away.
        /// </summary>
        void MoveContent(float x)
        {
            _content.localPosition = new Vector3(x, 0, 0);
            foreach (var item in _items)
            {
                float distance = Mathf.Abs(item.localPosition.x + x) / _layout.ItemSpacing;
                item.localScale = Vector3.one * Mathf.Lerp(_layout.ItemSnappedScale, _layout.ItemNormalScale, Mathf.Clamp01(distance));
            }
        }
    }
}
