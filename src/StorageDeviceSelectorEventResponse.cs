/*
 * Three responses for a storage device selector event; None, value 0, is the default.
 */
namespace BrareTro
{
    public enum StorageDeviceSelectorEventResponse
    {
        None,
        Prompt,
        Force
    }
}
