/*
 * Keeps a small pool of item renderers in a vertical ScrollRect, enough to cover the viewport plus
 * one, whatever the data length. SetDataList sizes the content and clears old children. It then
 * builds the pool and places each item at index times (item height + gap). OnScroll moves one item
 * from one end of the linked list to the other when the pool's span drifts past the viewport. The
 * moved item shifts by the pool's total height and is rebound to its new data. SetDataList has to
 * run before scrolling, because OnScroll reads the pool and data list it fills.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Collections.Generic;

public class ItemView : MonoBehaviour
{
    public int gap = 6;//间隔
    public GameObject itemPrefab;

    RectTransform _contentTrans;
    ScrollRect _scrollView;
    GameObject _content;
    object[] _dataList;
    float _itemsH = 0;
    LinkedList<ItemViewRenderer> _items = new LinkedList<ItemViewRenderer>();
    GameObject _item0;//模板，待复用

    void Awake()
    {
        _scrollView = GetComponent<ScrollRect>();
        _contentTrans = _scrollView.content;
        _scrollView.onValueChanged.AddListener(v => OnScroll());
    }

    void Start()
    {

    }

    public void SetDataList(object[] list, int offsetItems = 0)
    {
        _dataList = list;

        _item0 = Instantiate(itemPrefab);
        var rectTrans = _item0.transform as RectTransform;
        rectTrans.SetScale(1);

        var viewportH = _scrollView.viewport.rect.height;
        var itemH = rectTrans.sizeDelta.y;
        // Pool size is the number of items that fit in the viewport, rounded up, plus one for a
        // partly shown row; for example, a viewport of 500 with item 94 and gap 6 gives ceil(5) +
        // 1 = 6.
        var c = Mathf.CeilToInt(viewportH / (itemH + gap)) + 1;
        if (c > _dataList.Length)
        {
            c = _dataList.Length;
            offsetItems = 0;
        }

        // Total height covered by the pool; a recycled item jumps by exactly this distance so the
        // pool stays contiguous.
        _itemsH = (itemH + gap) * c;

        // n items need only n - 1 gaps, so the trailing gap is removed from the content height.
        var contentH = (itemH + gap) * _dataList.Length - gap;
        _contentTrans.sizeDelta = new Vector2(_contentTrans.sizeDelta.x, contentH);

        _items.Clear();
        // Children from an earlier call are destroyed; Unity defers Destroy to the end of the
        // frame.
        foreach (RectTransform t in _contentTrans)
        {
            Destroy(t.gameObject);
        }

        _scrollView.verticalNormalizedPosition = 1;
        // max becomes the index of the first pooled item. With 20 items, a pool of 6 and offset 3,
        // it goes from 14 to 11.
        var max = _dataList.Length - c;

        if (offsetItems > 0)
        {
            if (max < offsetItems)
            {
                offsetItems = max;
            }
            max -= offsetItems;

            var vh = (_scrollView.content.rect.height - _scrollView.viewport.rect.height);
            // A normalized position of 1 is the top, so each offset item lowers it by (itemH +
            // gap) divided by the scrollable height vh.
            _scrollView.verticalNormalizedPosition = (vh - (offsetItems * (itemH + gap))) / vh;
        }

        for (int i = 0; i < c; i++)
        {
            // The template instance made above is reused as the first pooled item rather than
            // cloning it again.
            var go = (i == 0 ? _item0 : Instantiate(itemPrefab));
            var renderer = go.GetComponent<ItemViewRenderer>();
            _items.AddLast(renderer);

            go.transform.SetParent(_contentTrans);

            renderer.index = i + max;
            var pos = renderer.index * (itemH + gap);

            var trans = go.transform as RectTransform;
            trans.anchoredPosition = new Vector2(0, pos);
            trans.SetScale(1);
            
            renderer.data = _dataList[renderer.index];
            renderer.OnDataUpdate();
        }
    }
    void OnScroll()
    {
        // Converts the normalized scroll position back into a distance within the scrollable
        // range.
        var y = (_contentTrans.rect.height - _scrollView.viewport.rect.height) * _scrollView.verticalNormalizedPosition;

        var offY = (_items.First().transform as RectTransform).anchoredPosition.y - y;
        var bottom = offY + _itemsH - _scrollView.viewport.rect.height;
        // When the first item has moved past its edge, the last item is moved to the front. Its
        // index drops by the pool size, so with a pool of 6, index 17 becomes 11. Only one item
        // moves per scroll event.
        if (offY > 0)
        {
            if (_items.First().index > 0)
            {
                var last = _items.Last();
                _items.RemoveLast();
                _items.AddFirst(last);
                last.index -= _items.Count;
                (last.transform as RectTransform).anchoredPosition -= new Vector2(0, _itemsH);

                last.data = _dataList[last.index];
                last.OnDataUpdate();
            }
        }
        else if (bottom < 0)
        {
            // This mirrors the branch above: the first item goes to the back and its index rises
            // by the pool size, bounded by the last data index.
            if (_items.Last().index < _dataList.Length - 1)
            {
                var first = _items.First();
                _items.RemoveFirst();
                _items.AddLast(first);
                first.index += _items.Count;
                (first.transform as RectTransform).anchoredPosition += new Vector2(0, _itemsH);

                first.data = _dataList[first.index];

                first.OnDataUpdate();
            }
        }
    }
}
