namespace RegistrationServerLibrary.Core.REST.Util.JsonObject
{
    /// <summary>
    /// Walk step handler
    /// </summary>
    public delegate WalkStepResult WalkStepHandler(WalkContext context);
}
