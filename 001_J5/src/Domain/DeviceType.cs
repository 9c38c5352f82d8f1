/*
 * Numbers the device types from 0, with Apple an alias for iOS's value 1.
 */
namespace J5
{
    public enum DeviceType
    {
        Phone = 0,
        iOS,
        And,
        Apple = iOS
    }
}
