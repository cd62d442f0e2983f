/*
 * Keeps an ordered, growable list of ItemInfo objects behind the IList<ItemInfo> interface,
 * passing every operation straight to an inner List<ItemInfo>. Items can be added, inserted,
 * replaced and removed by position or by instance, and enumeration and copying also come from the
 * inner list.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Rallelix.Framework.Library
{
    public class ItemInfoCollection : IList<ItemInfo>
    {
        private List<ItemInfo> Data;

        /// <summary>
        /// Starts false and is never changed here, so IsReadOnly always reports false and no method
        /// checks it.
        /// </summary>
        private bool readOnly = false;

        public ItemInfoCollection()
        {
            Data = new List<ItemInfo>();
        }

        #region IList<ItemInfo> Members

        /// <summary>
        /// ItemInfo does not override Equals, so IndexOf, Contains and Remove match by reference,
        /// and a new ItemInfo with equal fields is not found.
        /// </summary>
        public int IndexOf(ItemInfo item)
        {
            return Data.IndexOf(item);
        }

        public void Insert(int index, ItemInfo item)
        {
            Data.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            Data.RemoveAt(index);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from the inner list.
        /// </summary>
        public ItemInfo this[int index]
        {
            get
            {
                return Data[index];
            }
            set
            {
                Data[index] = value;
            }
        }
        #endregion

        #region ICollection<ItemInfo> Members

        public void Add(ItemInfo item)
        {
            Data.Add(item);
        }

        public void Clear()
        {
            Data.Clear();
        }

        public bool Contains(ItemInfo item)
        {
            return Data.Contains(item);
        }

        public void CopyTo(ItemInfo[] array, int arrayIndex)
        {
            Data.CopyTo(array, arrayIndex);
        }



        public int Count
        {
            get
            {
                return Data.Count;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return readOnly;
            }
        }

        public bool Remove(ItemInfo item)
        {
            return Data.Remove(item);
        }

        #endregion

        #region IEnumerable<ItemInfo> Members

        public IEnumerator<ItemInfo> GetEnumerator()
        {
            return Data.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator IEnumerable.GetEnumerator()
        {
            return Data.GetEnumerator();
        }

        #endregion
    }
}
