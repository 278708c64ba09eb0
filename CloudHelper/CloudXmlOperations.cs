/*
 * Stores cloud account settings as Account elements under an Accounts root, in one XML file in the
 * shared documents folder. Reads go through a DataSet whose first table holds the Account rows,
 * while insert and delete edit the file with XmlDocument and save it back whole. The shared key is
 * encrypted on insert and decrypted on lookup, so CloudEncryption must round-trip its own output.
 * Names are matched exactly and not checked for uniqueness, so inserting a name twice keeps both
 * entries, and lookup and delete act on the first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Data;

namespace CloudHelper
{
   public class CloudXMLOperations
    {

       /// <summary>
       /// Fixed path; every method re-reads the file, so no state is kept between calls.
       /// </summary>
       private string FULL_FILE_PATH = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "GarneNix\\Cloud Crawler\\CloudAccountInfo.xml");

       //Get List of Account
       public List<CloudXMLEntity> GetAccountNames()
       {
           List<CloudXMLEntity> entities = new List<CloudXMLEntity>();
           if (File.Exists(FULL_FILE_PATH))
           {
                DataSet dsXML = new DataSet();
                // The whole file is read into memory, and ReadXml infers the table layout from its
                // contents.
                dsXML.ReadXml(new StringReader(File.ReadAllText(FULL_FILE_PATH)));
                CloudXMLEntity cxe;
                // Tables[0] holds the Account rows and exists only if the file contains at least
                // one Account; a file left with none lists no names.
                if (dsXML.Tables.Count == 0)
                    return entities;
                foreach (DataRow dr in dsXML.Tables[0].Rows)
                {
                    cxe = new CloudXMLEntity();
                    // Accounts whose Name is blank or only whitespace are left out of the list.
                    if (dr["Name"].ToString().Trim() != "")
                    {
                        cxe.DisplayName = dr["Name"].ToString().Trim();
                        entities.Add(cxe);
                    }
                }

           }
           return entities;
       }


       //Get Account Info
       public CloudXMLEntity getAccountInfoFromXML(string sName)
       {
           // Returned unfilled when no name matches, so the caller gets an empty entity; null
           // means only that the file is missing.
           CloudXMLEntity cxe = new CloudXMLEntity();

                if (!File.Exists(FULL_FILE_PATH))
                {
                    return null;
                }
                else
                {

                    DataSet dsXML = new DataSet();

                    dsXML.ReadXml(new StringReader(File.ReadAllText(FULL_FILE_PATH)));
                    // A file left with no Account has no table, and gives the empty entity.
                    if (dsXML.Tables.Count == 0)
                        return cxe;

                    foreach (DataRow dr in dsXML.Tables[0].Rows)
                    {
                        // Compared without trimming, unlike GetAccountNames, so a stored name with
                        // surrounding spaces is not found by the trimmed name that list shows.
                        if (dr["Name"].ToString() == sName)
                        {
                            cxe.DisplayName = dr["Name"].ToString();
                            cxe.AccountName = dr["cloudAccount"].ToString();
                            cxe.ProviderName = dr["Provider"].ToString();
                           // Reverses the Encrypt call in InsertAccountInfo.
                           cxe.AccountKey = CloudEncryption.Decrypt(dr["SharedKey"].ToString());
                            // SSL and Dev stay as the stored strings; converting them is left to
                            // the caller.
                            cxe.SSL = dr["SSL"].ToString();
                            cxe.Dev = dr["Dev"].ToString();
                            break;
                        }
                    }
                    return cxe;
                }
        }


       //Delete Acccount Info from XML
        public bool DeleteAccount(string DisplayName)
        {
           
            if (!File.Exists(FULL_FILE_PATH))
            {
                // A missing file means there is nothing to delete, which counts as success.
                return true;
            }
            else
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities are not fetched while the file
                // loads.
                doc.XmlResolver = null;
                doc.Load(new StringReader(File.ReadAllText(FULL_FILE_PATH)));

                XmlNode deleteNode = null;
                foreach (XmlNode accountNode in doc.SelectNodes("/Accounts/Account"))
                {
                    XmlNode nameNode = accountNode.SelectSingleNode("Name");
                    // A null name matches an empty Name element; only the first matching Account
                    // is removed.
                    if (nameNode != null && nameNode.InnerText == (DisplayName ?? string.Empty))
                    {
                        deleteNode = accountNode;
                        break;
                    }
                }
                if (deleteNode != null)
                    deleteNode.ParentNode.RemoveChild(deleteNode);
                // Saves even when nothing matched, rewriting the same content.
                doc.Save(FULL_FILE_PATH);
                return true;
            }
        }


       //Save Account to XML
        public bool InsertAccountInfo(CloudXMLEntity XMLEntity)
       {


           // The first insert creates the folder and a file holding an empty Accounts root, so the
           // load below has a document element to append to.
           if (!File.Exists(FULL_FILE_PATH))
           {
               if (!new FileInfo(FULL_FILE_PATH).Directory.Exists)
               {
                   Directory.CreateDirectory(new FileInfo(FULL_FILE_PATH).Directory.ToString());
               }
               // A null encoding makes the writer emit UTF-8 with no encoding attribute.
               XmlTextWriter xmlwriter = new XmlTextWriter(FULL_FILE_PATH, null);
               xmlwriter.WriteStartDocument();
               xmlwriter.WriteStartElement("Accounts");
               xmlwriter.WriteEndElement();
               xmlwriter.Close();
           }

           XmlDocument doc = new XmlDocument();
           doc.XmlResolver = null;
           doc.Load(new StringReader(File.ReadAllText(FULL_FILE_PATH)));

           XmlElement xeAccount = doc.CreateElement("Account");
           XmlElement xeName = doc.CreateElement("Name");

           XmlText txtName = doc.CreateTextNode(XMLEntity.DisplayName);
           xeName.AppendChild(txtName);
           xeAccount.AppendChild(xeName);
           // The later AppendChild calls on xeAccount move the node to the end, where it already is, so
           // it stays a single child.
           doc.DocumentElement.AppendChild(xeAccount);

           XmlElement xeProvider = doc.CreateElement("Provider");

           XmlText txtProvider = doc.CreateTextNode(XMLEntity.ProviderName);
           xeProvider.AppendChild(txtProvider);
           xeAccount.AppendChild(xeProvider);
           doc.DocumentElement.AppendChild(xeAccount);


           XmlElement xeAccountName = doc.CreateElement("cloudAccount");
           XmlText txtAccountName = doc.CreateTextNode(XMLEntity.AccountName);

           xeAccountName.AppendChild(txtAccountName);
           xeAccount.AppendChild(xeAccountName);
           doc.DocumentElement.AppendChild(xeAccount);


           XmlElement xeSharedKey = doc.CreateElement("SharedKey");
           // Only the key is encrypted; every other field is stored as plain text.
           XmlText txtSharedKey = doc.CreateTextNode(CloudEncryption.Encrypt(XMLEntity.AccountKey));

           xeSharedKey.AppendChild(txtSharedKey);
           xeAccount.AppendChild(xeSharedKey);
           doc.DocumentElement.AppendChild(xeAccount);

           XmlElement xeSSL = doc.CreateElement("SSL");
           XmlText txtSSL = doc.CreateTextNode(XMLEntity.SSL);

           xeSSL.AppendChild(txtSSL);
           xeAccount.AppendChild(xeSSL);
           doc.DocumentElement.AppendChild(xeAccount);

           XmlElement xeDev = doc.CreateElement("Dev");
           XmlText txtDev = doc.CreateTextNode(XMLEntity.Dev);

           xeDev.AppendChild(txtDev);
           xeAccount.AppendChild(xeDev);
           doc.DocumentElement.AppendChild(xeAccount);
           // Returns true on every path that gets here; file and XML errors propagate as
           // exceptions.
           doc.Save(FULL_FILE_PATH);
           return true;
       }

    }
}
