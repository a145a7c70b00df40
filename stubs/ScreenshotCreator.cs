// Stand-in for the Screenshot Creator editor asset: menuControl names its namespace, and nothing
// of it is called.
namespace DarkArtsStudios.ScreenshotCreator.Runtime { }
