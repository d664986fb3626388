namespace Norderio.Sculpture
{
	/// <summary>
	/// Serialization Helper
	/// </summary>
	public sealed class SculptureSerializationHelper : SculptureSerializationHelperBase
	{
		/// <summary>
		/// Instance of Serialization Helper
		/// </summary>
		private static SculptureSerializationHelper instance;
		
		/// <summary>
		/// Private constructor for implementing singleton
		/// </summary>
		private SculptureSerializationHelper()
		{
		}

		/// <summary>
		/// Gets instance.
		/// </summary>
		/// <value>Instance.</value>
		[System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static SculptureSerializationHelper Instance
		{
			// The debugger steps over this getter instead of into it.
			[System.Diagnostics.DebuggerStepThrough()]
			get
			{
				// Created on first access; later calls return that same object, since the private
				// constructor is only called here.
				if (instance == null)
				    instance = new SculptureSerializationHelper();
				return instance;
			}
		}
	}
}
