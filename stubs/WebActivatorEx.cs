// Stand-in for WebActivatorEx (not served here): runs the methods its attributes name at start-up and shut-down.
using System;
using System.Reflection;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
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

    public sealed class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public sealed class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            InvokeAll<PreApplicationStartMethodAttribute>();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => InvokeAll<ApplicationShutdownMethodAttribute>();
        }

        private static void InvokeAll<T>() where T : BaseActivationMethodAttribute
        {
            // Scans only the assembly holding ActivationManager, while WebActivatorEx looks
            // through the application's assemblies and runs methods by their Order value.
            foreach (T attribute in typeof(ActivationManager).Assembly.GetCustomAttributes(typeof(T), false))
                attribute.InvokeMethod();
        }
    }
}
