// Stand-in for an Android phone: runs an app's activities on one main thread, takes taps and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Cross.Pie.Droid;

namespace AndroidStub
{
    public sealed class Device : IDisposable
    {
        internal static Device Current;
        internal static readonly HttpClient Http = new HttpClient();
        internal readonly Apk Apk;
        internal readonly Application App;
        internal readonly List<Activity> Stack = new List<Activity>();
        internal readonly List<string> Notes = new List<string>();
        internal volatile bool Network = true;
        internal int LastId;
        readonly Queue<Action> queue = new Queue<Action>();
        readonly Thread main;
        int work, pending;
        volatile bool progress, ended, disposed;

        /// <summary>The last unhandled exception on the main thread.</summary>
        public Exception Crash { get; private set; }
        /// <summary>True once the app called JavaSystem.Exit.</summary>
        public bool Ended => ended;

        public Device(Assembly app, string dataDir)
        {
            Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(dataDir));
            Directory.CreateDirectory(Path.Combine(dataDir, "Documents"));
            Apk = new Apk(app);
            App = new Application(this);
            Current = this;
            main = new Thread(Loop) { IsBackground = true, Name = "main" };
            main.Start();
        }

        /// <summary>Runs one command, waits until the app is idle and returns the screen (or an error line).</summary>
        public string Execute(string command)
        {
            string error = null;
            Post(() => error = Command(command));
            WaitIdle();
            return error != null ? error + "\n" : ended ? Screen() : Run(() => { var s = Render(); Notes.Clear(); return s; });
        }

        public string Screen() => ended ? "(process ended)\n" : Run(Render);

        public void Dispose()
        {
            lock (queue) { disposed = true; Monitor.Pulse(queue); }
            if (Current == this) Current = null;
        }

        void Loop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainContext(this));
            while (true)
            {
                Action a;
                lock (queue)
                {
                    while (queue.Count == 0 && !disposed) Monitor.Wait(queue);
                    if (disposed) return;
                    a = queue.Dequeue();
                }
                try { a(); }
                catch (Exception e)
                {
                    // An unhandled exception here only clears the activity stack and adds a note,
                    // and the loop keeps running; on Android it would end the app's process.
                    Crash = e is TargetInvocationException t ? t.InnerException : e;
                    Notes.Add($"[crash] {Crash.GetType().Name}: {Crash.Message}");
                    Stack.Clear();
                }
                progress = Stack.LastOrDefault()?.Dialogs.Any(d => d is ProgressDialog) == true;
                lock (queue) work--;
            }
        }

        internal void Post(Action a)
        {
            lock (queue)
            {
                if (disposed || ended) return;
                queue.Enqueue(a);
                work++;
                Monitor.Pulse(queue);
            }
        }

        /// <summary>Runs now on the main thread, or posts there from another thread.</summary>
        internal void Ui(Action a)
        {
            if (Thread.CurrentThread == main) a(); else Post(a);
        }

        internal T Run<T>(Func<T> f)
        {
            if (Thread.CurrentThread == main) return f();
            var r = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() => r.SetResult(f()));
            return r.Task.Result;
        }

        /// <summary>Stand-in work off the main thread (downloads); its result runs on the main thread.</summary>
        internal void Background(Func<Task<Action>> job)
        {
            Interlocked.Increment(ref pending);
            Task.Run(async () =>
            {
                try { Post(await job()); }
                catch (Exception) { }
                Interlocked.Decrement(ref pending);
            });
        }

        void WaitIdle()
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            var busy = TimeSpan.Zero;
            while (clock.Elapsed.TotalSeconds < 30)
            {
                Thread.Sleep(20);
                bool idle;
                lock (queue) idle = work == 0 && Volatile.Read(ref pending) == 0 && !progress;
                if (!idle) busy = clock.Elapsed;
                else if ((clock.Elapsed - busy).TotalMilliseconds >= 300) return;
            }
        }

        internal void Start(Intent intent)
        {
            int k;
            if (intent.Flags.HasFlag(ActivityFlags.NewTask | ActivityFlags.ClearTask)) Stack.Clear();
            else if (intent.Flags.HasFlag(ActivityFlags.ClearTop) && (k = Stack.FindLastIndex(a => a.GetType() == intent.Component)) >= 0)
                Stack.RemoveRange(k, Stack.Count - k);
            if (Stack.Count > 0 && Stack[^1].GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Stack.RemoveAt(Stack.Count - 1);
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Device = this;
            activity.Intent = intent;
            Stack.Add(activity);
            activity.Create();
        }

        internal void Finish(Activity activity)
        {
            int k = Stack.IndexOf(activity);
            if (k < 0) return;
            Stack.RemoveAt(k);
            if (k == Stack.Count && k > 0) Stack[^1].Resume();
        }

        internal void Exit() => Ui(() =>
        {
            ended = true;
            Stack.Clear();
            lock (queue) { work -= queue.Count; queue.Clear(); }
        });

        string Command(string line)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            var top = Stack.LastOrDefault();
            int n = -1;
            if (w.Length > 2) int.TryParse(w[2], out n);
            switch (w.FirstOrDefault())
            {
                case "launch" when w.Length <= 2:
                    var type = Apk.Asm.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                        && (w.Length == 2 ? t.Name == w[1] : t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
                    if (type == null) return $"error: no activity {w.ElementAtOrDefault(1) ?? "with MainLauncher"}";
                    Start(new Intent(App, type));
                    return null;
                case "type" when w.Length >= 2 && Find(w[1]) is EditText edit:
                    edit.Text = line.TrimStart().Split(' ', 3).ElementAtOrDefault(2) ?? "";
                    top.CurrentFocus = edit;
                    return null;
                case "click" when w.Length == 2 && Find(w[1]) is View view:
                    Tap(view);
                    return null;
                case "item" when w.Length == 3 && n >= 0:
                    switch (Find(w[1]))
                    {
                        case ListView list when n < list.Children.Count:
                            if (Live(list)) list.ClickItem(n);
                            return null;
                        case Spinner spinner when n < spinner.Adapter?.Count:
                            if (Live(spinner)) spinner.Select(n);
                            return null;
                        case RadioGroup group when n < group.Children.Count:
                            Tap(group.Children[n]);
                            return null;
                        case CrossPie pie when n < pie.Items.Count:
                            if (Live(pie)) pie.Select(n);
                            return null;
                    }
                    break;
                case "row" when w.Length == 4 && n >= 0 && Find(w[1]) is ListView rows && n < rows.Children.Count
                                && Apk.Ids.TryGetValue(w[3], out var id) && rows.Children[n].FindViewById<View>(id) is View child:
                    Tap(child);
                    return null;
                case "back" when w.Length == 1:
                    var dialog = top?.Dialogs.LastOrDefault();
                    if (dialog == null) top?.OnBackPressed();
                    else if (!(dialog is ProgressDialog)) dialog.Cancel();
                    return null;
                case "network" when w.Length == 2 && (w[1] == "on" || w[1] == "off"):
                    Network = w[1] == "on";
                    return null;
                case "screen" when w.Length == 1:
                    return null;
            }
            return $"error: cannot do \"{line}\" (unknown command, id or entry)";
        }

        /// <summary>A view of the top activity, else of its top dialog fragment, by id name or #number.</summary>
        View Find(string name)
        {
            var top = Stack.LastOrDefault();
            if (!Apk.Ids.TryGetValue(name, out var id) && !(name.StartsWith('#') && int.TryParse(name[1..], out id))) return null;
            return top?.Content?.FindViewById<View>(id) ?? top?.Dialogs.LastOrDefault(d => d.Content != null)?.Content.FindViewById<View>(id);
        }

        static bool Live(View v)
        {
            for (var p = v; p != null; p = p.Parent)
                if (p.Visibility != ViewStates.Visible) return false;
            return v.Enabled;
        }

        static void Tap(View v)
        {
            if (!Live(v)) return;
            if (v is CompoundButton b) b.Checked = v is RadioButton || !b.Checked;
            v.PerformClick();
        }

        string Render()
        {
            var sb = new StringBuilder();
            var top = Stack.LastOrDefault();
            if (top == null) sb.AppendLine("(app closed)");
            else
            {
                sb.AppendLine($"== {top.GetType().Name} ==");
                Print(sb, top.Content, "");
                foreach (var d in top.Dialogs)
                    if (d.Content != null) { sb.AppendLine("[fragment]"); Print(sb, d.Content, "  "); }
                    else sb.AppendLine($"[{(d is ProgressDialog ? "progress" : "dialog")}] {(d.Title == null ? "" : d.Title + ": ")}{d.Message}");
            }
            foreach (var note in Notes) sb.AppendLine(note);
            return sb.ToString();
        }

        void Print(StringBuilder sb, View v, string indent)
        {
            if (v == null) return;
            bool shown = v.Visibility == ViewStates.Visible;
            if (v.Id != View.NoId)
            {
                sb.Append(indent).Append(Apk.Ids.FirstOrDefault(i => i.Value == v.Id).Key ?? "#" + v.Id).Append(' ').Append(v.GetType().Name);
                switch (v)
                {
                    case TextView t: sb.Append($" \"{t.Text.Replace("\n", "\\n")}\""); break;
                    case ImageView i: sb.Append(i.Bytes == null ? " [no image]" : $" [image {i.Bytes.Length} bytes]"); break;
                    case WebView web: sb.Append($" {web.Url} \"{web.Title}\""); break;
                }
                if (v is CompoundButton { Checked: true }) sb.Append(" [checked]");
                if (!v.Enabled) sb.Append(" [disabled]");
                if (!shown) sb.Append($" [{v.Visibility.ToString().ToLowerInvariant()}]");
                sb.AppendLine();
            }
            if (!shown) return;
            switch (v)
            {
                case ListView list:
                    for (int i = 0; i < list.Children.Count; i++)
                    {
                        sb.AppendLine($"{indent}  [{i}]");
                        Print(sb, list.Children[i], indent + "    ");
                    }
                    break;
                case Spinner spinner:
                    for (int i = 0; i < (spinner.Adapter?.Count ?? 0); i++)
                        sb.AppendLine($"{indent}  [{i}] \"{(spinner.Adapter.GetView(i, null, spinner) as TextView)?.Text}\"{(i == spinner.Selected ? " [selected]" : "")}");
                    break;
                case CrossPie pie:
                    for (int i = 0; i < pie.Items.Count; i++)
                        sb.AppendLine($"{indent}  [{i}] \"{pie.Items[i].Title}\" {pie.Items[i].Value} {Math.Round(pie.Items[i].Percent * 100)}%");
                    break;
                case ViewGroup group:
                    foreach (var c in group.Children) Print(sb, c, group is RadioGroup ? indent + "  " : indent);
                    break;
            }
        }
    }

    /// <summary>The app's packed resources and assets, and its Resource class (ids by name).</summary>
    sealed class Apk
    {
        static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
        internal readonly Assembly Asm;
        internal readonly Dictionary<string, int> Ids, Layouts, Strings;
        readonly Dictionary<string, string> values;

        internal Apk(Assembly asm)
        {
            Asm = asm;
            var r = asm.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Id") != null);
            Dictionary<string, int> Map(string kind) =>
                r.GetNestedType(kind)?.GetFields().Where(f => f.IsLiteral).ToDictionary(f => f.Name, f => (int)f.GetRawConstantValue()) ?? new Dictionary<string, int>();
            Ids = Map("Id");
            Layouts = Map("Layout");
            Strings = Map("String");
            // Only this one values file is read; Android also reads other values files and picks
            // qualified folders by configuration.
            using var s = Open("Resources/values/Strings.xml");
            values = s == null ? new Dictionary<string, string>()
                : XDocument.Load(s).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
        }

        internal Stream Open(string path) => Asm.GetManifestResourceStream(path);

        static string Name(Dictionary<string, int> map, int id, string kind) =>
            map.FirstOrDefault(e => e.Value == id).Key ?? throw new InvalidOperationException($"Resource ID #0x{id:x} is no {kind} of Resource");

        internal string GetString(int id) => GetString(Name(Strings, id, "String"));

        /// <summary>
        /// A missing string throws InvalidOperationException here; Android throws
        /// Resources.NotFoundException.
        /// </summary>
        string GetString(string name) => Strings.ContainsKey(name) && values.TryGetValue(name, out var v) ? v
            : throw new InvalidOperationException($"string {name} is not in Resource.String and Resources/values/Strings.xml");

        internal View Inflate(int layout, Context context)
        {
            var name = Name(Layouts, layout, "Layout");
            using var s = Open($"Resources/layout/{name}.axml") ?? throw new InvalidOperationException($"Resources/layout/{name}.axml is not packed");
            return Build(XDocument.Load(s).Root, context);
        }

        View Build(XElement e, Context context)
        {
            var n = e.Name.LocalName;
            // Only view classes defined in the stub's own assembly can be inflated; any other
            // element name throws, unlike Android, where any view class the app can load works.
            var type = typeof(View).Assembly.GetTypes().FirstOrDefault(t => typeof(View).IsAssignableFrom(t)
                && (n.Contains('.') ? t.FullName.Equals(n, StringComparison.OrdinalIgnoreCase) : t.Name == n))
                ?? throw new InvalidOperationException("Error inflating class " + n);
            var v = (View)Activator.CreateInstance(type, context);
            // Only id, text, visibility, enabled and checked are applied; every other layout
            // attribute, such as sizes, colours and margins, is ignored, unlike Android's
            // inflater.
            string At(string a) => (string)e.Attribute(A + a);
            if (At("id") is string id)
            {
                id = id[(id.IndexOf('/') + 1)..];
                v.Id = Ids.TryGetValue(id, out var i) ? i : throw new InvalidOperationException($"no Resource.Id.{id}");
            }
            // Only @string/ references are resolved; any other reference in text stays as literal
            // text, where Android would resolve it.
            if (At("text") is string text && v is TextView tv) tv.Text = text.StartsWith("@string/") ? GetString(text[8..]) : text;
            if (At("visibility") is string vis) v.Visibility = Enum.Parse<ViewStates>(vis, true);
            if (At("enabled") == "false") v.Enabled = false;
            if (At("checked") == "true" && v is CompoundButton b) b.Checked = true;
            foreach (var child in e.Elements()) ((ViewGroup)v).AddView(Build(child, context));
            return v;
        }
    }

    /// <summary>The main thread's context: what FromCurrentSynchronizationContext() schedules on.</summary>
    sealed class MainContext : SynchronizationContext
    {
        readonly Device device;
        internal MainContext(Device device) => this.device = device;
        public override void Post(SendOrPostCallback d, object state) => device.Post(() => d(state));
        public override void Send(SendOrPostCallback d, object state) => device.Run(() => { d(state); return 0; });
        public override SynchronizationContext CreateCopy() => this;
    }
}
