/*
 * Callback that JSONWalker calls for each non-null child. Its result decides how the walk
 * continues.
 */
namespace RegistrationServerLibrary.Core.REST.Util.JsonObject
{
    public delegate WalkStepResult WalkStepHandler(WalkContext context);
}
