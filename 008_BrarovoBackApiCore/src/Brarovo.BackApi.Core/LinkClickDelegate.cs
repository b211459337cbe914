/*
 * Declares a callback type taking no arguments and returning nothing.
 */
namespace Brarovo.BackApi.Core
{
    public delegate void LinkClickDelegate();
}
