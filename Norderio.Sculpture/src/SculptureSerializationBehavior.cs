using System;
using System.Diagnostics;

namespace Norderio.Sculpture
{
	public sealed class SculptureSerializationBehavior : SculptureSerializationBehaviorBase
	{
		private static SculptureSerializationBehavior instance;

		private SculptureSerializationBehavior()
		{
		}
		
        /// <summary>
        /// This is a singleton since we only need to create one instance per AppDomain.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SculptureSerializationBehavior Instance
		{
			get
			{
				// Created on the first read of Instance. The private constructor makes this the
				// only way to obtain one.
				if (instance == null) instance = new SculptureSerializationBehavior();
				return instance;
			}
		}
 	}
}
