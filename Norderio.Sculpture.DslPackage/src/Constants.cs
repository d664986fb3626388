/*
 * Holds fixed names, a version string and GUID strings, and builds CommandID values that each pair
 * the command-set GUID with a numeric id; every menu and command shares that one GUID, so only the
 * number tells them apart.
 */
using System;
using System.ComponentModel.Design;

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Helper class that exposes all GUIDs used across VS Package.
	/// </summary>
	internal static class Constants
	{
		#region Constants
		/// <summary>
		/// Extension text is stored without a leading dot.
		/// </summary>
		public const string DesignerFileExtension = "Sculpture";
		public const string ProductName = "Sculpture";
		public const string CompanyName = "Norderio";
		public const string ProductVersion = "1.0.0.0";
		#endregion

		#region GUIDs



		/// <summary>
		/// GUIDs are kept as strings so they can be constants; the CommandID fields parse the
		/// command-set string with new Guid during type initialization, so a malformed value fails
		/// there.
		/// </summary>
		public const string SculpturePackageId = "0d78c069-3d72-4f81-8fed-9241c4216def";
        public const string SculptureEditorFactoryId = "73a03217-c00c-4076-bee3-99ffaa4531f3";
        public const string SculptureModelExplorerToolWindowId = "052c7c3c-7ba4-4a2f-9196-ddb6fea4990d";
        
		//Command Set
        public const string SculptureCommandSetId = "9511903d-7076-4e00-990e-a2ec862d96ca";

		//MenuGroups
		public static readonly CommandID SculptureDiagramMenu = new CommandID(new Guid(SculptureCommandSetId), 0x00010000);
		/// <summary>
		/// Menu ids sit at 0x00010000 and above, apart from the command ids below them.
		/// </summary>
		public static readonly CommandID SculptureExplorerMenu = new CommandID(new Guid(SculptureCommandSetId), 0x00010001);
		public static readonly CommandID ViewSculptureExplorerCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0001);
		
		//Commands
		public static readonly CommandID GenerateEntitiesCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0200); //512
		public static readonly CommandID GenerateDataAccessCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0210); //528
		/// <summary>
		/// Command ids step by 0x10, so this one is 544 and the last, 0x0250, is 592.
		/// </summary>
		public static readonly CommandID GenerateBusinessLogicCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0220);
		public static readonly CommandID GenerateStoredProceduresCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0230);
		public static readonly CommandID GenerateDatabaseScriptCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0240);
		public static readonly CommandID EntitiesFromDatabaseCommand = new CommandID(new Guid(SculptureCommandSetId), 0x0250);

		public const string SculptureDslEditorToolWindowId = "9d4d9bdd-27d6-418a-a65c-cc1cb9598f41";

		#endregion
	}
}
