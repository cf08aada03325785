/*
 * The profile of a document opened in the viewer. The viewer control only stores it and passes it
 * on (to DocumentOpener, CreateStartInfo and the LoadCompleted report), so it carries no members.
 */
namespace App.Skins
{
    public class DocumentProfile
    {
    }
}
