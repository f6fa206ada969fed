using System.Windows.Forms;

namespace DalveVan.SyleLio
{
    /// <summary>
    /// The export passcode dialog. Export only creates it and writes no encrypted field, so it
    /// holds nothing yet.
    /// </summary>
    public class FrmSetEncryptionPasscode : Form
    {
    }
}
