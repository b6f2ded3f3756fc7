#region Using directives
using System;
using System.Collections.Generic;
using System.Data;
using Google.GData.Client;
using Google.GData.Extensions;
using Google.Contacts;
using Google.GData.Contacts;
using log4net;
#endregion
namespace LotusToCloud
{
    /// <summary>
    /// Migrates one contact group row per instance. The row has the columns of
    /// NsfToEml.CreateGroupTable and is fixed at construction. ProcessContactGroupMigration makes
    /// the group in the user's account and puts into it the members (the Members column,
    /// ';'-joined) that are found among the account's contacts by title.
    /// </summary>
    class ContactGroupMigrataion
    {
        /// <summary>
        /// Source row for this group. Columns holding DBNull give "" from ToString().
        /// </summary>
        private DataRow m_objDataRow;
        /// <summary>
        /// Static, so every instance writes to the same logger.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("ContactGroupMigrataion class");

        #region Public Functions
        public ContactGroupMigrataion(DataRow f_objDataRow)
        {
            m_objDataRow = f_objDataRow;
        }

        /// <summary>
        /// Creates the group in the feed of UserName@DomainName, then adds each member found among
        /// googleContacts (contact to title, as NsfToEml.GetGoogleContacts builds it) to the group
        /// and saves that contact (googleContacts is null when the account's contacts could not be
        /// read: then no member is found). Every exception is logged and swallowed; a member that
        /// is not found is logged and skipped.
        /// </summary>
        public void ProcessContactGroupMigration(string UserName, string Password, Dictionary<Contact, string> googleContacts, ContactsService obj_ContactService)
        {
            try
            {
                UserName = (UserName + "@" + ObjectHolder.DomainName).Trim();

                #region Group
                // ListName is the group's name in Notes; DisplayName and GroupTitle are used only
                // when it is empty.
                string groupName = FirstNonEmpty("ListName", "DisplayName", "GroupTitle");
                if (groupName == null)
                {
                    m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : group without a name, not migrated");
                    return;
                }
                GroupEntry group = new GroupEntry();
                group.Title.Text = groupName;
                string description = FirstNonEmpty("ListDescription", "Comment");
                if (description != null)
                {
                    group.Content.Content = description;
                }
                // An insert failure goes to the outer catch: without the group there is nothing
                // to add the members to.
                Uri groupsUri = new Uri(GroupsQuery.CreateGroupsUri(UserName));
                GroupEntry createdGroup = obj_ContactService.Insert(groupsUri, group);
                #endregion

                #region Members
                string members = m_objDataRow["Members"].ToString();
                if (String.IsNullOrEmpty(members.Trim()))
                {
                    return;
                }
                if (googleContacts == null)
                {
                    googleContacts = new Dictionary<Contact, string>();
                }
                foreach (string member in members.Split(';'))
                {
                    string memberName = member.Trim();
                    if (memberName == "")
                    {
                        continue;
                    }
                    List<Contact> found = FindMember(memberName, googleContacts);
                    if (found.Count == 0)
                    {
                        m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : member '" + memberName + "' of group '" + groupName + "' is not among the contacts");
                        continue;
                    }
                    // Every contact with the member's title joins the group.
                    foreach (Contact contact in found)
                    {
                        try
                        {
                            AddToGroup(contact, createdGroup, obj_ContactService);
                        }
                        catch (Exception ex)
                        {
                            m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : member '" + memberName + "' : " + ex.Message);
                            m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : " + ex.StackTrace);
                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : " + ex.Message);
                m_objLogFile.Error("ContactGroupMigrataion class -> ProcessContactGroupMigration() : " + ex.StackTrace);
            }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// The value of the first of the columns that has non-space text, trimmed, or null.
        /// </summary>
        private string FirstNonEmpty(params string[] columns)
        {
            foreach (string column in columns)
            {
                if (m_objDataRow.Table.Columns.Contains(column))
                {
                    string value = m_objDataRow[column].ToString().Trim();
                    if (value != "")
                    {
                        return value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The contacts whose title is the member's name, compared case-insensitively and trimmed.
        /// A Notes name such as "CN=Ann Lee/O=Acme" is also tried as "Ann Lee", as ContactMigration
        /// titles its contacts.
        /// </summary>
        private static List<Contact> FindMember(string memberName, Dictionary<Contact, string> googleContacts)
        {
            List<Contact> found = new List<Contact>();
            string shortName = ContactMigration.RemoveCNValue(memberName).Trim();
            foreach (KeyValuePair<Contact, string> pair in googleContacts)
            {
                string title = (pair.Value ?? "").Trim();
                if (String.Equals(title, memberName, StringComparison.OrdinalIgnoreCase) || String.Equals(title, shortName, StringComparison.OrdinalIgnoreCase))
                {
                    found.Add(pair.Key);
                }
            }
            return found;
        }

        /// <summary>
        /// Adds the group to the contact's memberships, unless it is already there, and saves the
        /// contact.
        /// </summary>
        private static void AddToGroup(Contact contact, GroupEntry group, ContactsService service)
        {
            foreach (GroupMembership existing in contact.ContactEntry.GroupMembership)
            {
                if (existing.HRef == group.Id.AbsoluteUri)
                {
                    return;
                }
            }
            GroupMembership membership = new GroupMembership();
            membership.HRef = group.Id.AbsoluteUri;
            contact.ContactEntry.GroupMembership.Add(membership);
            service.Update(contact.ContactEntry);
        }

        #endregion
    }
}
