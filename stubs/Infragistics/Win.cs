// Plain stand-in for the control library's shared types (Infragistics.Win, the tab and masked-edit
// enums), built on System.Windows.Forms. Only what the module and the host stand-in use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }
    public enum UIElementBorderStyle { Default, None, Solid, Inset, Raised, Dotted, Dashed, Rounded1, Rounded4 }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }

    /// <summary>Look of an element. Image is an image-list index (int) or an Image; setting it raises Changed.</summary>
    public class Appearance
    {
        private object image;

        internal event EventHandler Changed;

        public object Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
                this.Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        public Color ForeColorDisabled { get; set; }
    }

    /// <summary>An ordered list whose string indexer finds an item by key and throws for an unknown key.</summary>
    public class KeyedList<T> : IEnumerable<T> where T : class
    {
        private readonly List<T> items = new List<T>();
        private readonly Func<T, string> keyOf;

        protected KeyedList(Func<T, string> keyOf)
        {
            this.keyOf = keyOf;
        }

        public int Count => this.items.Count;
        public T this[int index] => this.items[index];
        public T this[string key] => this.Find(key) ?? throw new KeyNotFoundException("No item with key '" + key + "'.");
        public bool Exists(string key) => this.Find(key) != null;
        public int IndexOf(T item) => this.items.IndexOf(item);
        public virtual void Insert(int index, T item) => this.items.Insert(index, item);

        public T Add(T item)
        {
            this.Insert(this.items.Count, item);
            return item;
        }

        public void AddRange(T[] items)
        {
            foreach (T item in items)
            {
                this.Add(item);
            }
        }

        public IEnumerator<T> GetEnumerator() => this.items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
        internal T Find(string key) => this.items.FirstOrDefault(i => this.keyOf(i) == key);

        internal void Reset(IEnumerable<T> items)
        {
            List<T> list = items.ToList();
            this.items.Clear();
            this.items.AddRange(list);
        }
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    public enum TabStyle { Default, Standard, Flat, VisualStudio, PropertyPage, Excel }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum AutoFillDate { None, Month, MonthAndYear, Year }
}
