namespace LORRIVEX.Framework.Authorization.Entities
{
    /// <summary>
    /// Why a login failed.
    /// </summary>
    public enum LoginError
    {
        None,
        UserNotFound,
        PasswordIncorrect,
        UserOrPasswordIncorrect,
        ExternFailed,
        ExternNoGroup,
        NotSupportedServerSide
    }
}
