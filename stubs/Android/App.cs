// Stand-in for Android (Mono.Android): Android.App, the activities and dialogs the app uses.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
        public string Icon { get; set; }
    }

    public class Activity : ContextWrapper
    {
        internal View Content;
        internal readonly List<Dialog> Dialogs = new List<Dialog>();

        public Activity() : base(null) { }
        public Intent Intent { get; internal set; }
        /// <summary>The view last typed into.</summary>
        public View CurrentFocus { get; internal set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);
        public FragmentManager FragmentManager => new FragmentManager(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnResume() { }
        public virtual void OnBackPressed() => Finish();
        public void Finish() => Device.Post(() => Device.Finish(this));
        public void SetContentView(int layoutResID) => Content = LayoutInflater.Inflate(layoutResID, null);
        public T FindViewById<T>(int id) where T : View => Content?.FindViewById<T>(id);

        internal void Create()
        {
            AttachBaseContext(Device.App);
            OnCreate(null);
            OnResume();
        }

        internal void Resume() => OnResume();
    }

    public class Application : ContextWrapper
    {
        internal Application(AndroidStub.Device device) : base(null) => Device = device;
        /// <summary>
        /// Gives null in this stub when no Device is running, while Android's Application.Context
        /// is set for the app's whole run.
        /// </summary>
        public static Content.Context Context => AndroidStub.Device.Current?.App;
    }

    /// <summary>A dialog belongs to the activity it was made with.</summary>
    public class Dialog
    {
        internal readonly Activity Owner;
        internal string Title, Message;
        internal View Content;

        /// <summary>
        /// This stub casts the context to Activity, so any other context throws
        /// InvalidCastException here; Android accepts any Context when a dialog is built.
        /// </summary>
        internal Dialog(Context context) => Owner = (Activity)context;
        public Window Window { get; } = new Window();
        public void Cancel() => Owner.Device.Ui(() => Owner.Dialogs.Remove(this));
        internal void Add() => Owner.Device.Ui(() => Owner.Dialogs.Add(this));
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context) { }

        public class Builder
        {
            readonly AlertDialog dialog;
            public Builder(Context context) => dialog = new AlertDialog(context);
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public AlertDialog Show() { dialog.Add(); return dialog; }
        }
    }

    /// <summary>Shown by Show(context, title, message), which makes it not cancelable by Back.</summary>
    public class ProgressDialog : AlertDialog
    {
        ProgressDialog(Context context) : base(context) { }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var d = new ProgressDialog(context) { Title = title, Message = message };
            d.Add();
            return d;
        }
    }

    public class DialogFragment
    {
        public Dialog Dialog { get; private set; }
        public Bundle Arguments { get; set; }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) { }
        public void Dismiss() => Dialog.Cancel();

        /// <summary>
        /// The tag is ignored in this stub, while Android records it so the fragment can be found
        /// by tag.
        /// </summary>
        public void Show(FragmentTransaction transaction, string tag)
        {
            var activity = transaction.Activity;
            activity.Device.Post(() =>
            {
                Dialog = new Dialog(activity);
                Dialog.Content = OnCreateView(activity.LayoutInflater, null, null);
                OnActivityCreated(null);
                Dialog.Add();
            });
        }
    }

    public class FragmentManager
    {
        readonly Activity activity;
        internal FragmentManager(Activity activity) => this.activity = activity;
        public FragmentTransaction BeginTransaction() => new FragmentTransaction(activity);
    }

    public class FragmentTransaction
    {
        internal readonly Activity Activity;
        internal FragmentTransaction(Activity activity) => Activity = activity;
    }
}
