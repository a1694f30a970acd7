/*
 * A page of consecutive wrapped items, each tagged with an absolute index, plus a last-touched
 * timestamp. The constructor pre-creates empty wrappers with indices starting at firstIndex.
 * Populate then fills them with data, growing or shrinking the list so it holds exactly the given
 * items.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvelin.Business.Comum
{
    public class DataPage<T> where T : class
    {
        //--------------------------------------------------------------------------------------------------

        public IList<DataWrapper<T>> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        private IList<DataWrapper<T>> _items;   

        public DateTime TouchTime
        {
            get { return _touchTime; }
            set { _touchTime = value; }
        }
        private DateTime _touchTime;

        public bool IsInUse
        {
            get
            {
                // A page counts as in use as soon as any single wrapper reports it is in use.
                return Items.Any(wrapper => wrapper.IsInUse);
            }
        }

        //--------------------------------------------------------------------------------------------------

        public DataPage(int firstIndex, int pageLength)
        {
            // Creates pageLength wrappers with consecutive indices; for example, firstIndex 20 and
            // pageLength 5 give indices 20 to 24, all still without data.
            Items = new List<DataWrapper<T>>(pageLength);
            for (int i = 0; i < pageLength; i++)
            {
                Items.Add(new DataWrapper<T>(firstIndex + i));
            }
            // Stamped with local time at creation only; later changes come through the setter.
            TouchTime = DateTime.Now;
        }

        //--------------------------------------------------------------------------------------------------

        public void Populate(IList<T> newItems)
        {
            var i = 0;
            int lastIndex = 0;
            // Overwrites existing wrappers in order and keeps their indices, remembering the last
            // index used so new wrappers can continue the sequence.
            for (; i < newItems.Count && i < Items.Count; i++)
            {
                Items[i].Data = newItems[i];
                lastIndex = Items[i].Index;
            }

            // Extra items get new wrappers with the following indices; a page with indices 20 to
            // 24 given 7 items gets 25 and 26.
            while (i < newItems.Count)
            {
                lastIndex++;
                Items.Add(new DataWrapper<T>(lastIndex) { Data = newItems[i], });
                i++;
            }
            // The loop ends because each removal lowers Items.Count until it equals i; a page of 5
            // given 3 items drops its last 2 wrappers.
            while (i < Items.Count)
            {
                Items.RemoveAt(Items.Count - 1);
            }
        }

        //--------------------------------------------------------------------------------------------------
    }
}
