/*
 * Drives nsmcrmi's Folders, Rules, Groups and ResStrings objects against the Data folder and
 * checks what fresh objects read back after SaveUpdates. Each object works on a current item:
 * AddFolder, AddRule, AddGroup and AddUser make the new item current, Set and Get calls act on it,
 * and the MoveTo calls change it. Names get a random suffix because the Data folder keeps whatever
 * earlier tests and runs saved.
 */
using System;
using System.IO;
using System.Xml;
using nsmcrmi;
using Xunit;

namespace Tests
{
	/// <summary>
	/// nsmcrmi's jobs on the Data folder that .ci/run hands it (a copy of the shipped one).
	/// </summary>
	public class NsmcrmiTests
	{
		/// <summary>
		/// Appends the first 8 hex characters of a new GUID to the name.
		/// </summary>
		static string Unique(string name)
		{
			return name + Guid.NewGuid().ToString("N").Substring(0, 8);
		}

		/// <summary>
		/// Adds a folder, which becomes current, then names it and sets its parent; a parent of 0
		/// makes it a top folder.
		/// </summary>
		static long NewFolder(Folders folders, string name, long parentId)
		{
			long id = folders.AddFolder();
			folders.SetFolderProperty("", "Name", name);
			folders.SetFolderAttribute("parentid", parentId.ToString());
			return id;
		}

		[Fact]
		public void RulesAndFoldersSurviveSaveCopyMoveAndDelete()
		{
			Folders folders = new Folders();
			long top = NewFolder(folders, Unique("Top"), 0);
			long other = NewFolder(folders, Unique("Other"), 0);
			folders.SaveUpdates();

			Rules rules = new Rules();
			rules.FilterType = "Disk";
			long ruleId = rules.AddRule();
			rules.SetRuleProperty("", "Name", "Disk C");
			rules.SetRuleAttribute("parent", top.ToString());
			rules.SaveUpdates();

			// Fresh objects load from disk, so the checks below prove the saved rule and folders
			// persisted.
			rules = new Rules();
			folders = new Folders();
			Assert.True(rules.MoveToRuleById(ruleId));
			Assert.Equal("Disk C", rules.GetRuleProperty("Name"));
			Assert.Equal("Disk", rules.CurType);
			// Lookup by name ignores case and returns the rule's id.
			Assert.Equal(ruleId, rules.MoveToRuleByNameInFolder("disk c", top));

			// Linked so folder operations carry rules along; the copy below is expected to hold
			// the rule.
			folders.RulesObject = rules;
			Assert.True(folders.MoveToFolderById(top));
			// Copies the current folder, top, under other; the copy becomes current, as its
			// parentid reads other's id.
			long copy = folders.CopyCurFolder(other);
			Assert.NotEqual(0, copy);
			Assert.Equal(other.ToString(), folders.GetFolderAttribute("parentid"));
			rules.FilterFolderId = copy;
			Assert.Equal(1, rules.Count);
			rules.MoveFirstRule();
			Assert.Equal("Disk C", rules.GetRuleProperty("Name"));

			Assert.True(folders.MoveToFolderById(other));
			// Moves other under top; top then has exactly one subfolder, and MoveNextFolder
			// returns 0 when none remain.
			folders.MoveFolder(top);
			Assert.Equal(other, folders.MoveFirstFolder(top));
			Assert.Equal(0, folders.MoveNextFolder());

			// Deleted and both objects saved before reloading, so the fresh Folders no longer
			// finds the copy while other keeps its new parent.
			Assert.True(folders.DeleteFolder(copy));
			folders.SaveUpdates();
			rules.SaveUpdates();
			folders = new Folders();
			Assert.False(folders.MoveToFolderById(copy));
			Assert.True(folders.MoveToFolderById(other));
			Assert.Equal(top.ToString(), folders.GetFolderAttribute("parentid"));
		}

		[Fact]
		public void PropertiesAreInheritedFromFolderAndDefaults()
		{
			Folders folders = new Folders();
			long top = NewFolder(folders, Unique("Top"), 0);
			folders.SetFolderProperty("Frequency", "FrequencyNumber", "");
			long sub = NewFolder(folders, Unique("Sub"), top);
			folders.SetFolderProperty("Frequency", "FrequencyNumber", "");
			// Sub's Threshold group stops inheriting, so its own 4 is read, while its Frequency
			// group still inherits.
			folders.SetGroupProperty("Threshold", "inherited", "0");
			folders.SetFolderProperty("Threshold", "FailureThreshold", "4");

			// a top folder's inherited group reads the folder defaults, a subfolder's its parent's
			Assert.Equal(new FolderDefaults().GetFolderProperty("FrequencyNumber"), folders.GetFolderProperty("FrequencyNumber"));
			Assert.True(folders.MoveToFolderById(top));
			// Once top's Frequency group stops inheriting, its 7 is what sub inherits.
			folders.SetGroupProperty("Frequency", "inherited", "0");
			folders.SetFolderProperty("Frequency", "FrequencyNumber", "7");
			Assert.True(folders.MoveToFolderById(sub));
			Assert.Equal("7", folders.GetFolderProperty("FrequencyNumber"));
			Assert.Equal("4", folders.GetFolderProperty("FailureThreshold"));
			folders.SaveUpdates();

			Rules rules = new Rules();
			rules.AddRule();
			rules.SetRuleAttribute("parent", sub.ToString());
			rules.SetRuleProperty("Frequency", "FrequencyNumber", "1");
			// The rule sits in sub and its Frequency group still inherits, so its own 1 is hidden
			// by sub's 7 until the group is marked not inherited.
			Assert.Equal("7", rules.GetRuleProperty("FrequencyNumber"));
			rules.SetGroupProperty("Frequency", "inherited", "0");
			Assert.Equal("1", rules.GetRuleProperty("FrequencyNumber"));
		}

		[Fact]
		public void UsersAndGroupsAreSavedWithMembership()
		{
			string groupName = Unique("Admins");
			Groups groups = new Groups();
			long groupId = groups.AddGroup();
			groups.SetGroupProperty("Name", groupName);
			long userId = groups.AddUser();
			groups.SetUserProperty("Name", "Ann");
			groups.SetUserProperty("EmailAddress", "ann@localhost");
			groups.AddCurrentUserToGroup(groupId);
			groups.SaveUpdates();

			groups = new Groups();
			// Group names match regardless of case.
			Assert.Equal(groupId, groups.MoveToGroupByName(groupName.ToUpper()));
			Assert.True(groups.MoveToUserById(userId));
			Assert.Equal("ann@localhost", groups.GetUserProperty("EmailAddress"));
			groups.RemoveCurrentGroup();
			// After removal the lookup by name returns 0.
			Assert.Equal(0, groups.MoveToGroupByName(groupName));
		}

		[Fact]
		public void StringsFallBackToModuleGeneral()
		{
			// Edits modulestrings.xml in the Data folder on disk: a test string in the General
			// module and a new empty TestModule.
			string file = new GlobalConfig().DataFolder + "/General/modulestrings.xml";
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			XmlElement s = doc.CreateElement("string");
			s.SetAttribute("id", "IDS_TestOnly");
			s.InnerText = "Shared {0}";
			doc.SelectSingleNode("modulestrings/module[@id='General']").AppendChild(s);
			XmlElement module = doc.CreateElement("module");
			module.SetAttribute("id", "TestModule");
			doc.DocumentElement.AppendChild(module);
			doc.Save(file);

			ResStrings strings = new ResStrings();
			strings.SetModule("TestModule");
			// TestModule has no IDS_TestOnly, so the General string is used with {0} filled from
			// the argument; an unknown id gives an empty string.
			Assert.Equal("Shared text", strings.GetFormatedString("IDS_TestOnly", "text"));
			Assert.Equal("", strings.GetString("IDS_NoSuchString"));
		}
	}
}
