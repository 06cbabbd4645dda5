namespace Microsoft.Dynamics.Retail.Ecommerce.Sdk.Services
{
    using System;
    using Microsoft.Dynamics.Retail.Ecommerce.Sdk.Core.Controllers;

    /// <summary>
    /// Base class for all services.
    /// </summary>
    /// <typeparam name="T">Type of the Controller to be used.</typeparam>
    public abstract class ServiceBase<T> where T : ControllerBase, new()
    {
        /// <summary>
        /// Lock object used when creating the controller.
        /// </summary>
        private static object syncRoot = new object();

        /// <summary>
        /// Backing field for Controller property.
        /// </summary>
        private T controllerValue;

        /// <summary>
        /// Gets the search engine to use.
        /// </summary>
        protected abstract Core.ISearchEngine SearchEngine { get; }

        /// <summary>
        /// Gets the product validator to use.
        /// </summary>
        protected abstract Core.IProductValidator ProductValidator { get; }

        /// <summary>
        /// Gets the service utility object in this call.
        /// </summary>
        protected abstract ServiceUtilityBase ServiceUtility { get; }

        /// <summary>
        /// Gets the configurations.
        /// </summary>
        protected abstract Core.Storefront.IConfiguration Configuration { get; }

        /// <summary>
        /// Gets the Controller object to perform the requested operation.
        /// </summary>
        protected T Controller
        {
            // Creation is lazy with a double check. The unlocked read returns an existing
            // controller, and the locked read stops two threads from both creating one.
            get
            {
                // To prevent race condition to create multiple instances.
                if (this.controllerValue != null)
                {
                    return this.controllerValue;
                }

                // syncRoot is static, so one lock is shared by every service built on the same T.
                // Each closed generic type gets its own static field, so different controller
                // types do not contend.
                lock (ServiceBase<T>.syncRoot)
                {
                    // Since we check for null initialization before executing the lock,
                    // So the race might happen. Thus we need to check for null initialization again.
                    if (this.controllerValue == null)
                    {
                        T controller = this.CreateController();
                        // The controller is configured before it is stored, so the field only
                        // receives an instance that already has its configuration.
                        controller.SetConfiguration(this.Configuration);
                        this.controllerValue = controller;
                    }
                }

                return this.controllerValue;
            }
        }

        /// <summary>
        /// Executes any business operations that do not require request validation.
        /// </summary>
        /// <param name="response">Service Response object.</param>
        /// <param name="action">Business operation that need to be performed.</param>
        protected abstract void Execute(ServiceResponse response, Action action);

        /// <summary>
        /// Executes any business operations after request validation.
        /// </summary>
        /// <param name="response">Service Response object.</param>
        /// <param name="action">Business operation that need to be performed.</param>
        protected abstract void ExecuteAfterRequestValidation(ServiceResponse response, Action action);

        /// <summary>
        /// Executes any business operations performed on behalf of an authorized user.
        /// </summary>
        /// <param name="response">Service Response object.</param>
        /// <param name="action">Business operation that need to be performed.</param>
        protected abstract void ExecuteForAuthorizedUser(ServiceResponse response, Action<string> action);

        /// <summary>
        /// Creates a new Controller object to perform the requested operation.
        /// </summary>
        /// <returns>Controller object.</returns>
        protected virtual T CreateController()
        {
            // This uses the public parameterless constructor that the new() constraint requires.
            // Derived services can override it to supply a different controller.
            return Activator.CreateInstance<T>();
        }
    }
}
