// Stand-in for Android (Mono.Android): Android.Widget and Android.Graphics. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        public TextView(Context context) : base(context) { }
        public string Text { get; set => field = value ?? ""; } = "";
        public Typeface Typeface { get; set; }
        public float TextSize { get; set; }
        public void SetTextColor(Color color) { }
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context) { }
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }

    public abstract class CompoundButton : Button
    {
        protected CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get;
            set
            {
                if (field == value) return;
                field = value;
                if (value && Parent is RadioGroup group) group.Check(this);
            }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context) : base(context) { }
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>A child without an id gets a new one.</summary>
        public override void AddView(View child)
        {
            // Every child without an id gets a number from the device's shared counter, whatever
            // its type. Android generates an id only for RadioButton children.
            if (child.Id == NoId) child.Id = ++AndroidStub.Device.Current.LastId;
            base.AddView(child);
        }

        internal void Check(CompoundButton button)
        {
            foreach (var c in Children)
                if (c != button && c is CompoundButton other) other.Checked = false;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(button.Id));
        }

        public class CheckedChangeEventArgs : EventArgs
        {
            internal CheckedChangeEventArgs(int checkedId) => CheckedId = checkedId;
            public int CheckedId { get; }
        }
    }

    public class ImageView : View
    {
        internal byte[] Bytes;
        public ImageView(Context context) : base(context) { }
    }

    public abstract class AdapterView : ViewGroup
    {
        protected AdapterView(Context context) : base(context) { }

        public class ItemClickEventArgs : EventArgs
        {
            internal ItemClickEventArgs(int position, View view) { Position = position; View = view; }
            public int Position { get; }
            public View View { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            internal ItemSelectedEventArgs(int position) => Position = position;
            public int Position { get; }
        }
    }

    /// <summary>Its rows are its children, one per adapter item.</summary>
    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }
        public int DividerHeight { get; set; }
        public bool StackFromBottom { get; set; }
        public event EventHandler<ItemClickEventArgs> ItemClick;

        public BaseAdapter Adapter
        {
            get;
            set
            {
                field = value;
                Children.Clear();
                // Every row is built at once, with no view passed in for reuse, whereas Android
                // builds and recycles only the visible rows. A null adapter throws here, while
                // Android accepts it and empties the list.
                for (int i = 0; i < value.Count; i++) base.AddView(value.GetView(i, null, this));
            }
        }

        internal void ClickItem(int position) => ItemClick?.Invoke(this, new ItemClickEventArgs(position, Children[position]));
    }

    public class Spinner : AdapterView
    {
        internal int Selected = -1;
        public Spinner(Context context) : base(context) { }
        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        /// <summary>An adapter with items selects entry 0, reported to ItemSelected afterwards, as on Android.</summary>
        public BaseAdapter Adapter
        {
            get;
            set
            {
                field = value;
                Selected = value.Count > 0 ? 0 : -1;
                if (Selected == 0) AndroidStub.Device.Current.Post(() => ItemSelected?.Invoke(this, new ItemSelectedEventArgs(0)));
            }
        }

        internal void Select(int position)
        {
            if (position == Selected) return;
            Selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(position));
        }
    }

    public abstract class BaseAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter<T> : BaseAdapter<T>
    {
        readonly Context context;
        readonly IList<T> objects;

        /// <summary>
        /// The resource id is ignored: each row is a plain TextView showing the item's ToString.
        /// Android instead inflates that layout for each row and puts the text in its TextView.
        /// </summary>
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects)
        {
            this.context = context;
            this.objects = objects;
        }

        public override T this[int position] => objects[position];
        public override int Count => objects.Count;
        public override long GetItemId(int position) => position;
        public override View GetView(int position, View convertView, ViewGroup parent) => new TextView(context) { Text = objects[position]?.ToString() };
    }

    public enum ToastLength { Short, Long }

    public class Toast
    {
        readonly AndroidStub.Device device;
        readonly string text;

        Toast(Context context, string text) { device = context.Device; this.text = text; }
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context, text);
        public void Show() => device.Ui(() => device.Notes.Add("[toast] " + text));
    }
}

namespace Android.Graphics
{
    public readonly record struct Color(int R, int G, int B, int A = 255);

    public class Bitmap { }

    public class Typeface
    {
        Typeface() { }

        public static Typeface CreateFromAsset(AssetManager mgr, string path)
        {
            using var font = mgr.Open(path) ?? throw new FileNotFoundException("Font asset not found " + path);
            return new Typeface();
        }
    }
}
