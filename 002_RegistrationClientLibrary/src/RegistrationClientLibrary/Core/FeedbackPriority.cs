/*
 * Ranks feedback priority in ascending order, from UserLevel at 0 to VeryCritical at 5.
 */
namespace RegistrationClientLibrary.Core
{
    public enum FeedbackPriority
    {
        UserLevel = 0,
        Low,
        Normal,
        High,
        Critical,
        VeryCritical
    }
}
