// Stand-in for Android (Mono.Android): Android.Views and Android.Views.InputMethods. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum WindowFeatures { NoTitle = 1 }

    public class Window
    {
        /// <summary>
        /// Always reports success without checking anything. Android throws if a feature is
        /// requested after the content view has been set.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;
    }

    public class View : Java.Lang.Object
    {
        internal const int NoId = -1;
        internal ViewGroup Parent;
        IOnClickListener listener;

        public View(Context context) { }
        public int Id { get; set; } = NoId;
        public ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
        public Java.Lang.Object WindowToken => this;
        public event EventHandler Click;

        public void SetOnClickListener(IOnClickListener l) => listener = l;
        public void SetBackgroundColor(Color color) { }
        public T FindViewById<T>(int id) where T : View => (T)Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            listener?.OnClick(this);
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        /// <summary>
        /// There is no check that the child already has a parent. Android throws
        /// IllegalStateException in that case, while here the child is simply re-parented and also
        /// stays in its old group's Children list.
        /// </summary>
        public virtual void AddView(View child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    /// <summary>Builds views from the app's Resources/layout/*.axml.</summary>
    public class LayoutInflater
    {
        readonly Context context;
        internal LayoutInflater(Context context) => this.context = context;

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = context.Device.Apk.Inflate(resource, context);
            if (root == null || !attachToRoot) return view;
            root.AddView(view);
            return root;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum HideSoftInputFlags { None, ImplicitOnly, NotAlways }

    /// <summary>There is no soft keyboard: hiding it hides nothing.</summary>
    public class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager() { }
        public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, HideSoftInputFlags flags) => false;
    }
}
