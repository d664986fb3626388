namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Kept as a string constant, unlike the editor Guid below, so it can be used where a
        /// compile-time value is needed; callers must parse it to get a Guid.
        /// </summary>
        public const string SculptureDslEditorToolWindowId = "90566e91-4e85-48b0-8f67-9539cb5de628";
        /// <summary>
        /// This unique identifier for the DSL file editor. If you change this, make sure the value
        /// in DslDefinition.vsdslt matches this value as well. This constant is made public so 
        /// it can be accessed by automation or other code for which a strong reference to the 
        /// editor package is not desirable.
        /// </summary>
        public static System.Guid SculptureDSLEditorGuid = new System.Guid("963ab3b9-21f0-4b64-97af-12a0f9db57b5");
    }
}
