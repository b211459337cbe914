namespace Brarovo.Data
{
    /// <summary>
    /// Способ поддержания регистрации SIP-линии
    /// </summary>
    public enum KeepAliveMode
    {
        NONE,
        REGISTER,
        OPTIONS
    }
}
