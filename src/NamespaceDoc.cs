using System.Windows.Forms;

namespace JalveVex.Windows.Shortcuts
{
    /// <summary>
    /// Namespace documentation class.
    /// </summary>
    /// <remarks>
    /// Do not delete this class. 
    /// It is used by automatic help documentation for namespace comments.
    /// Namespace comments are located in the Comments.xml file of the help project.
    /// </remarks>
    public sealed class NamespaceDoc
    {
        // Private constructor to prevent anyone else from creating an instance of this class.
        private NamespaceDoc()
        {
        }
    }
}
