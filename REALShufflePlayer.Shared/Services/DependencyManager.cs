/*
 * Keeps one static service registry: Register adds a transient mapping and rebuilds the provider,
 * and Get resolves types from the latest provider.
 */
using Microsoft.Extensions.DependencyInjection;

namespace REALShufflePlayer.Shared.Services
{
    public static class DependencyManager
    {
        private static bool s_initialized;

        private static ServiceProvider s_serviceProvider;
        private static ServiceCollection s_services;

        /// <summary>
        /// Returns null before any Register call; GetService also returns null for types never
        /// registered.
        /// </summary>
        public static T Get<T>() where T : class
        {
            if (s_serviceProvider != null)
                return s_serviceProvider.GetService<T>();

            return null;
        }

        public static void Register<T, TImpl>() where T : class where TImpl : class, T
        {
            Init();
            s_services.AddTransient<T, TImpl>();
            // The provider is rebuilt after each registration so Get sees every type registered so
            // far. Transient means each Get creates a new instance.
            s_serviceProvider = s_services.BuildServiceProvider();
        }

        private static void Init()
        {
            if (!s_initialized)
            {
                s_services = new ServiceCollection();
            }
            s_initialized = true;
        }
    }
}
