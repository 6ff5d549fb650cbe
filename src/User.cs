/*
 * Holds voter records and their groups, and saves or loads them as named items under a settings
 * domain. Users carry an address, a weight and a password. Static finders search a given list, and
 * a static counter issues new ids; Read moves that counter past every id it loads. A group saves
 * only its name, so a group that is read back starts with an empty user list.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Text;

#endregion


namespace TelnoRa
{
  [Serializable()]
  public class User
  {
    [NonSerialized()]
    static int s_Id = 0;
    public int Id { get; set; }
    public string Name { get; set; }
    public string Group { get; set; }
    public Address Address { get; set; }
    public int Weight { get; set; }
    public string Password { get; set; }

    #region Constructor
    public User()
    {
      // These defaults give an Id of 1, a weight of 1 and a TelnoRa address at the default
      // location, so a user read without those keys keeps these values.
      Id = 1;
      Name = "";
      Group = "";
      Address = new Address(AddressType.TELNORA, TelnoRa.Address.DEFAULT_LOCATION, null);
      Password = "";
      Weight = 1;
    }
    #endregion

    #region Statics
    public string DisplayName(Question question)
    {
      if (question.Options.Secret)
      {
        return Locale.GetString("User_Anonymous");
      }
      else
      {
        return Name;
      }
    }
    public static void ResetID()
    {
      s_Id = 0;
    }
    /// <summary>
    /// The counter is pre-incremented, so after ResetID the first id handed out is 1.
    /// </summary>
    public static int UniqueID()
    {
      return ++s_Id;
    }
    #endregion

    #region Persistent
    /// <summary>
    /// Each finder returns the first match in list order, or null when nothing matches; later
    /// duplicates are never returned.
    /// </summary>
    public static User FindUserById(List<User> users, int id)
    {
      return users.Find(delegate(User user) { return user.Id == id; });
    }

    public static User FindUserByAddress(List<User> users, Address address)
    {
      return users.Find(delegate(User user) { return user.Address == address; });
    }
    public static User FindUserByCredentials(List<User> users, string name, string password)
    {
      return users.Find(delegate(User user) { return (user.Name == name && user.Password == password); });
    }
    public virtual void Write(Settings settings, string domain)
    {
      settings.SetItem(domain, "ID", Id);
      settings.SetItem(domain, "NAME", Name);
      settings.SetItem(domain, "GROUP", Group);
      settings.SetItem(domain, "ADDRESS", Address.Write());
      settings.SetItem(domain, "WEIGHT", Weight);
      settings.SetItem(domain, "PASSWORD", Password);
    }

    /// <summary>
    /// Any key missing from the domain leaves the constructor default in place, so an empty domain
    /// gives a user with Id 1, empty strings and weight 1.
    /// </summary>
    public static User Read(Settings settings, string domain)
    {
      int int_value;
      string str_value;

      User user = new User();

      if (settings.GetItem(domain, "ID", out int_value)) user.Id = int_value;
      if (settings.GetItem(domain, "NAME", out str_value)) user.Name = str_value;
      if (settings.GetItem(domain, "GROUP", out str_value)) user.Group = str_value;
      if (settings.GetItem(domain, "ADDRESS", out str_value)) user.Address = TelnoRa.Address.Read(str_value);
      if (settings.GetItem(domain, "PASSWORD", out str_value)) user.Password = str_value;

      // Keeps the counter ahead of loaded ids: reading Id 5 with the counter at 0 sets it to 6, so
      // the next UniqueID returns 7.
      if (s_Id < user.Id) s_Id = user.Id + 1;

      if (settings.GetItem(domain, "WEIGHT", out int_value)) user.Weight = int_value;

      return user;
    }
    #endregion
  }

  [Serializable()]
  public class Group
  {
    public string Name { get; set; }
    public List<User> Users { get; set; }

    #region Constructor
    public Group()
    {
      Name = Locale.GetString("Group_Unnamed");
      Users = new List<User>();
    }

    public Group(string name)
    {
      Name = name;
      Users = new List<User>();
    }
    #endregion
    #region Presistent
    /// <summary>
    /// Only the name is stored; the member list is not written here.
    /// </summary>
    public virtual void Write(Settings settings, string domain)
    {
      settings.SetItem(domain, "NAME", Name);
    }

    public static Group Read(Settings settings, string domain)
    {
      string value;

      Group group = new Group();

      if (settings.GetItem(domain, "NAME", out value)) group.Name = value;

      return group;
    }
    #endregion
  }
}
