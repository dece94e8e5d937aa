/*
 * Declares the user's name, email address and title as read-write strings.
 */
namespace LorlaLia.Settings.Interfaces
{
    public interface ISettingsUser
    {
        string UserName { get; set; }
        string UserEmailAddress { get; set; }
        string UserTitle { get; set; }
    }
}
