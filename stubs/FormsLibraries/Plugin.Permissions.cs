// Stand-in for Plugin.Permissions: a permission is Unknown until the app requests it; the device
// stand-in then grants it. (PermissionsImplementation, its Android entry point, belongs to the Android stand-in.)
using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Unknown,
        Granted
    }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
    }

    public class StoragePermission : BasePermission
    {
    }

    public class DevicePermissions
    {
        private readonly ConcurrentDictionary<Type, PermissionStatus> _statuses = new ConcurrentDictionary<Type, PermissionStatus>();

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
        {
            return Task.FromResult(_statuses.TryGetValue(typeof(T), out var status) ? status : PermissionStatus.Unknown);
        }

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
        {
            return Task.FromResult(_statuses[typeof(T)] = PermissionStatus.Granted);
        }
    }

    public static class CrossPermissions
    {
        public static DevicePermissions Current { get; } = new DevicePermissions();
    }
}
