// Stand-in for the Ninject.Web.Common package, with the part of Ninject.MVC5 that lets MVC build
// controllers from the kernel; no registry here serves them. Only what App_Start/NinjectWebCommon.cs uses.
using System;
using System.Web;
using System.Web.Mvc;
using Ninject.Activation.Caching;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(type => kernelInstance.TryGet(type), type => kernelInstance.GetAll(type));
        }

        public void ShutDown()
        {
            kernelInstance.Dispose();
            kernelInstance = null;
        }
    }

    public class NinjectHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            foreach (IHttpModule module in new Bootstrapper().Kernel.GetAll<IHttpModule>())
            {
                module.Init(context);
            }
        }

        public void Dispose() { }
    }

    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            lazyKernel().Inject(context);
        }

        public void Dispose() { }
    }

    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.EndRequest += (sender, e) => new Bootstrapper().Kernel.Components.Get<ICache>().Clear(HttpContext.Current);
        }

        public void Dispose() { }
    }
}
