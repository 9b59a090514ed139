/*
 * Player states. Unknown is 0, so it is the default.
 */
namespace IxleLix.Shared;

public enum PlayerState
{
    Unknown,
    Loading,
    Playing,
    Paused,
    Stopped
}
