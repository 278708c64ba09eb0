// TEMPORARY COMPILE SHIM (issue 8): replaced by the dialog forms, then deleted.
using System.Windows.Forms;
using CloudHelper;
using CloudHelper.Azure;
namespace AzureExplorer
{
    public class Banner : Form { }
    public class About_Box : Form { public About_Box(string productName, string url) { } }
    public class AddBobAccount : Form
    {
        public bool Canceled;
        public AddBobAccount() { }
        public AddBobAccount(string displayName) { }
    }
    public class ObjProperty : Form
    {
        public string ObjectType, _QueueName;
        public AzureQueue queueProvider;
        public bool _Changed;
        public ListViewItem _lstItem;
        public BlobPropertiesEntity BlobProperty;
        public CloudProvider cloudProvider;
    }
    public class EntityProperty : Form
    {
        public ListView.ColumnHeaderCollection DataColumns;
        public GenericEntity _GenericEntity;
        public EntityProperty(string mode, EntityViewModel viewModel) { }
    }
}
