// Stand-in for 2D Toolkit, a third-party engine package: the one type of it that the project
// names (tk2dRuntime.ISpriteCollectionForceBuild), empty.
public class tk2dSpriteCollectionData
{
}
