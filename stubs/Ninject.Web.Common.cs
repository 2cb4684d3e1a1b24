// Stand-in for Ninject.Web.Common (not served here): keeps the kernel and hands it to MVC's DependencyResolver.
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel { get { return kernelInstance; } }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(kernelInstance.TryGet, t => Enumerable.Empty<object>());
        }

        public void ShutDown()
        {
            kernelInstance.Dispose();
            kernelInstance = null;
        }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        /// <summary>
        /// Init attaches nothing in this stub, while Ninject's module disposes request-scoped
        /// objects at the end of each request.
        /// </summary>
        public void Init(HttpApplication context) { }
        public void Dispose() { }
    }

    public class NinjectHttpModule : OnePerRequestHttpModule { }

    public class HttpApplicationInitializationHttpModule : OnePerRequestHttpModule { }
}
