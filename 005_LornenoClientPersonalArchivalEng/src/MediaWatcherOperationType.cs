/*
 * Names three media-watcher operations: insert, remove, or none.
 */
namespace Lorneno.Client.PersonalArchivalEngine.Base
{
    public enum MediaWatcherOperationType { Insert, Remove, None };
}
