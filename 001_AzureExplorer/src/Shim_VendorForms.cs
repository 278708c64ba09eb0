// TEMPORARY COMPILE SHIM (issue 9): replaced by RegisterNow and frmProcessing, then deleted.
using System.Windows.Forms;
namespace AzureExplorer
{
    public class RegisterNow : Form { }
    public class frmProcessing : Form { public string TaskName; }
}
