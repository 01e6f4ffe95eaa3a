// Stand-in for the Android libraries the app calls: Koush UrlImageViewHelper, Calligraphy, Cross.Pie and
// the NGraphics that Cross.Pie uses. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Koush
{
    public static class UrlImageViewHelper
    {
        /// <summary>Downloads the picture in the background and puts its bytes into the view.</summary>
        public static void SetUrlDrawable(ImageView imageView, string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            AndroidStub.Device.Current.Background(async () =>
            {
                var bytes = await AndroidStub.Device.Http.GetByteArrayAsync(url);
                return () => imageView.Bytes = bytes;
            });
        }
    }
}

namespace UK.CO.Chrisjenx.Calligraphy
{
    /// <summary>Fonts are not drawn: the wrapper only passes the context on.</summary>
    public class CalligraphyContextWrapper : ContextWrapper
    {
        CalligraphyContextWrapper(Context @base) : base(@base) { }
        public static ContextWrapper Wrap(Context @base) => new CalligraphyContextWrapper(@base);
    }
}

namespace Cross.Pie.Droid
{
    public class CrossPie : View
    {
        internal readonly List<PieItem> Items = new List<PieItem>();

        public CrossPie(Context context) : base(context) { }
        public NGraphics.Font Font { get; } = new NGraphics.Font();
        /// <summary>Raised when a sector is tapped.</summary>
        public event EventHandler<PieItem> ItemSelected;

        public void Add(PieItem item) => Items.Add(item);

        /// <summary>Works out each item's share of the total.</summary>
        public void Update()
        {
            var total = Items.Sum(i => i.Value);
            foreach (var i in Items) i.Percent = total == 0 ? 0 : i.Value / total;
        }

        internal void Select(int n) => ItemSelected?.Invoke(this, Items[n]);
    }

    public class PieItem
    {
        public double Value { get; set; }
        public string Title { get; set; }
        public double Percent { get; set; }
        public bool IsPull { get; set; }
        public bool IsBold { get; set; }
    }

    public static class Resource
    {
        public static class String
        {
            public static int library_name;
        }
    }
}

namespace NGraphics
{
    public class Font
    {
        public double Size { get; set; }
    }
}

namespace NGraphics.Android
{
    public static class Resource
    {
        public static class String
        {
            public static int library_name;
        }
    }
}
