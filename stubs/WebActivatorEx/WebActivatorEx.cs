// Stand-in for the WebActivatorEx package, which no registry here serves: the two attributes that
// App_Start/NinjectWebCommon.cs uses, and the start-up that runs the methods they name.
using System;
using System.Reflection;
using System.Web.Compilation;
using System.Web.Hosting;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    public abstract class BaseActivationMethodAttribute : Attribute
    {
        private readonly Type type;
        private readonly string methodName;

        protected BaseActivationMethodAttribute(Type type, string methodName)
        {
            this.type = type;
            this.methodName = methodName;
        }

        public void InvokeMethod()
        {
            type.GetMethod(methodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public class ActivationManager : IRegisteredObject
    {
        public static void Run()
        {
            InvokeAll<PreApplicationStartMethodAttribute>();
            HostingEnvironment.RegisterObject(new ActivationManager());
        }

        public void Stop(bool immediate)
        {
            InvokeAll<ApplicationShutdownMethodAttribute>();
            HostingEnvironment.UnregisterObject(this);
        }

        private static void InvokeAll<T>() where T : BaseActivationMethodAttribute
        {
            foreach (Assembly assembly in BuildManager.GetReferencedAssemblies())
            {
                foreach (T attribute in assembly.GetCustomAttributes(typeof(T), false))
                {
                    attribute.InvokeMethod();
                }
            }
        }
    }
}
