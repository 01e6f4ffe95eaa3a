using System.Reflection;
using AndroidStub;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Portal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DordeVan.Tests
{
    /// <summary>
    /// A test's world, joined as the user runs it: the portal stand-in on the app's PortalName, and the
    /// app on a device with its own storage. The app starts as a new process would, with fresh statics.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        public WebApplication Portal;
        public Device Device;
        public readonly string Data = Directory.CreateTempSubdirectory("dordevan").FullName;

        public Phone(bool portal = true)
        {
            if (portal)
                StartPortal();
            Restart();
        }

        public PortalStore Store => Portal.Services.GetRequiredService<PortalStore>();
        public string Documents => Path.Combine(Data, "Documents");

        public void StartPortal()
        {
            Portal = PortalApp.Build(new[] { "--urls", "http://localhost:5080" });
            Portal.StartAsync().Wait();
        }

        public void StopPortal()
        {
            Portal.StopAsync().Wait();
            Portal.DisposeAsync().AsTask().Wait();
            Portal = null;
        }

        /// <summary>A new process on the same device storage.</summary>
        public void Restart()
        {
            Device?.Dispose();
            foreach (var f in typeof(CodeClient.ClientsCode).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                f.SetValue(null, f.FieldType == typeof(int) ? 0 : "");
            SplashActivity.Refresh_TokenOld = SplashActivity.Refresh_TokenNew = "";
            ServiceInGroupActivity.GUID = null;
            var courses = typeof(Resource).Assembly.GetType("DordeVan.CourseRegisterationAdapter");
            ((List<string>)courses.GetField("IDS").GetValue(null)).Clear();
            courses.GetField("CRIDS").SetValue(null, "");
            Device = new Device(typeof(Resource).Assembly, Data);
        }

        /// <summary>Runs the device commands in turn and returns the last screen; a crash or a refused command fails.</summary>
        public string Do(params string[] commands)
        {
            string screen = "";
            foreach (var command in commands)
            {
                screen = Device.Execute(command);
                Assert.Null(Device.Crash);
                Assert.False(screen.StartsWith("error:"), screen);
            }
            return screen;
        }

        public string LogIn(string user = "ali", string password = "ali1234") =>
            Do("launch", "type txt_username " + user, "type txt_password " + password, "click btn_login");

        public void Dispose()
        {
            Device.Dispose();
            if (Portal != null)
                StopPortal();
            Directory.Delete(Data, true);
        }
    }
}
