/*
 * Names the two languages text can target: player's or server's.
 */
namespace DiscordGuard
{
    public enum LanguageType
    {
        user,
        server
    }
}
