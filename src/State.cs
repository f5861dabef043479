/*
 * Three states, numbered 0 to 2 in declaration order.
 */
namespace A
{
    public enum State
    {
        Splash,
        Welcome,
        Loading
    }
}
