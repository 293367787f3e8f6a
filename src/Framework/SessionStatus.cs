/*
 * NoConnect, value 0, is the only state and every unset field's default.
 */
namespace Framework
{
    public enum SessionStatus
    {
        NoConnect,
    }
}
