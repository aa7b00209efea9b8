// A plain stand-in for the Alchemi grid framework, not Alchemi itself: only the members Garvebex calls.
// GConnection connects nowhere; GApplication.Start() runs the added threads on this machine, one after
// another in the order they were added, raising ThreadFinish after each and ApplicationFinish after the last.
using System.Collections.Generic;
using System.Reflection;

namespace Alchemi.Core.Owner
{
    public delegate void GThreadFinish(GThread thread);
    public delegate void GApplicationFinish();

    public abstract class GThread
    {
        public abstract void Start();
    }

    public class GConnection
    {
        public GConnection(string host, int port, string user, string password) { }
    }

    public class ModuleDependency
    {
        public ModuleDependency(Module module) { }
    }

    public class GApplication
    {
        public string ApplicationName { get; set; }
        public List<ModuleDependency> Manifest { get; } = new List<ModuleDependency>();
        public List<GThread> Threads { get; } = new List<GThread>();
        public event GThreadFinish ThreadFinish;
        public event GApplicationFinish ApplicationFinish;

        public GApplication(GConnection connection) { }

        public void Start()
        {
            foreach (GThread thread in Threads)
            {
                thread.Start();
                ThreadFinish?.Invoke(thread);
            }
            ApplicationFinish?.Invoke();
        }
    }
}
