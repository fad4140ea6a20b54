/*
 * Declares the identity each playable device exposes: id, display name, icon and cast type.
 */
using REALShufflePlayer.Forms.Models;

namespace REALShufflePlayer.Forms.Interfaces
{
    public interface IRemoteDevice
    {
        string Id { get; }
        string Name { get; }
        string Icon { get; }
        CastDeviceType Type { get; }
    }
}
