namespace UnityEditor.XCodeEditor
{
	/// <summary>
	/// Names match the Xcode sourceTree keywords, so renaming one changes what is written to the
	/// project.
	/// </summary>
	public enum TreeEnum
	{
		ABSOLUTE,   // For absolute paths.
		GROUP,  // For paths relative to their parent group.
		BUILT_PRODUCTS_DIR,     // For files that are products of the build.
		DEVELOPER_DIR,  // For files relative to the path to the active developer directory.
		SDKROOT,    // For files relative to the path to the base SDK being used for the build.
		SOURCE_ROOT,    // For files relative to the path to the top-level project directory.
	
	}

}
