/*
 * Builds and reads the text messages used by this program. Each message starts with its character
 * count as six zero-padded digits, then one PacketType letter, then fields split by ';', '|' and
 * ':'. A sender uses a subclass's typed constructor and then calls serialize(). A received body
 * goes through Packet.create, whose subclass constructors mostly call parse() to fill the typed
 * fields. The parse methods expect only the text after the count and the type letter. Each
 * serialize() works out the count from the string it has just built, so m_payload plays no part in
 * it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace TelnoRa
{
    public class Packet
	{
		/// <summary>
		/// PAYLOAD_SIZE matches the "D6" width that each serialize() uses for the count prefix, and
		/// TYPE_SIZE matches the single type letter after it.
		/// </summary>
		public const int PAYLOAD_SIZE	= 6;
		public const int TYPE_SIZE		= 1;
		public const int BUFFER_SIZE	= 512 * 1024;

		/// <summary>
		/// SEP_1 splits top-level fields and also session names, SEP_2 splits list items, and SEP_3
		/// splits the two halves of a user entry. The CSEP chars are the same symbols in the form
		/// String.Split takes.
		/// </summary>
		public const string		SEP_1	= ";";
		public const string		SEP_2	= "|";
		public const string		SEP_3	= ":";

		public const char		CSEP_1	= ';';
		public const char		CSEP_2	= '|';
		public const char		CSEP_3	= ':';

		/// <summary>
		/// Each type is one character, so it sits right after the six-digit prefix, and create
		/// compares it with ==.
		/// </summary>
		public class PacketType
		{
			public const string		TYPE_UNKNOWN					= "0";
			public const string		TYPE_CONNECT_AS_MASTER			= "A";
			public const string		TYPE_CONNECT_AS_MASTER_DATA		= "B";
			public const string		TYPE_CONNECT_AS_SLAVE			= "C";
			public const string		TYPE_CONNECT_AS_SLAVE_DATA		= "D";
			public const string		TYPE_DISCONNECT					= "E";
			public const string		TYPE_GENERIC_RESPONSE			= "F";
			public const string		TYPE_STATUS						= "G";
			public const string		TYPE_STATUS_RESPONSE			= "H";
			public const string		TYPE_SESSION_LIST				= "I";
			public const string		TYPE_SESSION_LIST_RESPONSE		= "J";
			public const string		TYPE_SET_SLAVE_SESSION			= "K";
			public const string		TYPE_OPEN_VOTE					= "L";
			public const string		TYPE_CLOSE_VOTE					= "M";
			public const string		TYPE_NEW_ANSWER					= "N";
			public const string		TYPE_NODE_CONNECTED				= "O";
			public const string		TYPE_NODE_DISCONNECTED			= "P";
		};
		/// <summary>
		/// Typed constructors store 1 in m_payload (GenericResponsePacket stores 1 plus the message
		/// length), while received packets keep the caller's count. m_buffer holds a received body
		/// and is empty on packets built locally.
		/// </summary>
		public int m_payload;
		public string m_type;
		public string m_buffer;

		/// <summary>
		/// Picks the subclass for a type letter. TYPE_UNKNOWN, TYPE_CONNECT_AS_MASTER_DATA,
		/// TYPE_CONNECT_AS_SLAVE_DATA and any other string match no branch, so the result is null.
		/// </summary>
		public static Packet create(int payload, string type, string buffer)
		{
			Packet packet = null;
			if (type == PacketType.TYPE_CONNECT_AS_MASTER)
			{
				packet = new MasterConnectionPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_CONNECT_AS_SLAVE)
			{
				packet = new SlaveConnectionPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_DISCONNECT)
			{
				packet = new DisconnectionPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_GENERIC_RESPONSE)
			{
				packet = new GenericResponsePacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_STATUS)
			{
				packet = new StatusPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_STATUS_RESPONSE)
			{
				packet = new StatusResponsePacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_SESSION_LIST)
			{
				packet = new SessionListPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_SESSION_LIST_RESPONSE)
			{
				packet = new SessionListResponsePacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_SET_SLAVE_SESSION)
			{
				packet = new SetSlaveSessionPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_OPEN_VOTE)
			{
				packet = new OpenVotePacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_CLOSE_VOTE)
			{
				packet = new CloseVotePacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_NEW_ANSWER)
			{
				packet = new NewAnswerPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_NODE_CONNECTED)
			{
				packet = new NodeConnectedPacket(payload, type, buffer);
			}
			else if (type == PacketType.TYPE_NODE_DISCONNECTED)
			{
				packet = new NodeDisconnectedPacket(payload, type, buffer);
			}

			return(packet);
		}
		public string Type()
		{
			return(m_type);
		}

		public Packet(int payload, string type, string buffer)
		{
			m_type = type;
			m_payload = payload;
			m_buffer = buffer;
		}
		/// <summary>
		/// The base returns an empty string, and each subclass here overrides it.
		/// </summary>
		public virtual string serialize()
		{
			return("");
		}
	};

	// PacketType.TYPE_CONNECT_AS_MASTER
	public class MasterConnectionPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;
		public List<User> m_users;

		/// <summary>
		/// The receiving constructor only stores the raw body and never parses it, so session,
		/// password, location and users stay null.
		/// </summary>
		public MasterConnectionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { }
		public MasterConnectionPacket(string session, string password, string location, List<User> listUsers) : base(1, PacketType.TYPE_CONNECT_AS_MASTER, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
			m_users = new List<User>(listUsers);
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_CONNECT_AS_MASTER;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			for (int i = 0; i < m_users.Count; i++)
			{
				// A separator goes before every entry except the first, so n users give n-1 '|'
				// characters.
				if (i > 0) buffer += SEP_2;

				buffer += m_users[i].Address.Value + SEP_3 + m_users[i].Address.Location;
			}
			// The count covers the type letter and body but not the six digits. For example,
			// session "s", password "p", location "l" and no users give "As;p;l;", which is 7
			// characters, so the result is "000007As;p;l;".
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};

	// PacketType.TYPE_CONNECT_AS_MASTER_DATA
	public class MasterDataConnectionPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;

		/// <summary>
		/// Like the other connection packets, the receiving constructor does not parse, so the
		/// typed fields stay null.
		/// </summary>
		public MasterDataConnectionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { }
		public MasterDataConnectionPacket(string session, string password, string location) : base(1, PacketType.TYPE_CONNECT_AS_MASTER_DATA, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_CONNECT_AS_MASTER_DATA;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};

	// PacketType.TYPE_CONNECT_AS_SLAVE
	public class SlaveConnectionPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;

		/// <summary>
		/// No parse runs here, so a received slave connection exposes its fields only through
		/// m_buffer.
		/// </summary>
		public SlaveConnectionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { }
		public SlaveConnectionPacket(string session, string password, string location) : base(1, PacketType.TYPE_CONNECT_AS_SLAVE, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_CONNECT_AS_SLAVE;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};


	// PacketType.TYPE_CONNECT_AS_SLAVE_DATA
	public class SlaveDataConnectionPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;

		public SlaveDataConnectionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { }
		public SlaveDataConnectionPacket(string session, string password, string location) : base(1, PacketType.TYPE_CONNECT_AS_SLAVE_DATA, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_CONNECT_AS_SLAVE_DATA;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};

	// PacketType.TYPE_DISCONNECT
	public class DisconnectionPacket : Packet
	{
		public DisconnectionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { }
		public DisconnectionPacket() : base(1, PacketType.TYPE_DISCONNECT, "") { }
		public override string serialize()
		{
			string buffer = PacketType.TYPE_DISCONNECT;
			// A packet with no body always serializes to "000001E".
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};

	// PacketType.TYPE_NODE_CONNECTED
	public class NodeConnectedPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;

		/// <summary>
		/// The fields are filled from the body at construction time.
		/// </summary>
		public NodeConnectedPacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public NodeConnectedPacket(string session, string password, string location) : base(1, PacketType.TYPE_NODE_CONNECTED, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
		}
		public void parse()
		{
			// login = session+password+location
			string[] parts = m_buffer.Split(CSEP_1);
			// serialize ends with ';', so "a;b;c;" splits into four parts, including a trailing
			// empty one. A body with fewer than three parts leaves the fields null.
			if (parts.Length < 3) return;

			m_session = parts[0];
			m_password = parts[1];
			m_location = parts[2];
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_NODE_CONNECTED;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};


	// PacketType.TYPE_NODE_DISCONNECTED
	public class NodeDisconnectedPacket : Packet
	{
		public string m_session;
		public string m_password;
		public string m_location;

		public NodeDisconnectedPacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public NodeDisconnectedPacket(string session, string password, string location) : base(1, PacketType.TYPE_NODE_DISCONNECTED, "")
		{
			m_session = session;
			m_password = password;
			m_location = location;
		}
		public void parse()
		{
			// login = session+password+location
			string[] parts = m_buffer.Split(CSEP_1);
			// Same layout and threshold as NodeConnectedPacket: session, password and location by
			// position.
			if (parts.Length < 3) return;

			m_session = parts[0];
			m_password = parts[1];
			m_location = parts[2];
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_NODE_DISCONNECTED;
			buffer += m_session + SEP_1 + m_password + SEP_1 + m_location + SEP_1;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
	};

	// PacketType.TYPE_GENERIC_RESPONSE
	public class GenericResponsePacket : Packet
	{
		public string m_message;

		public GenericResponsePacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		/// <summary>
		/// The payload counts the type letter plus the message characters.
		/// </summary>
		public GenericResponsePacket(string message) : base(1 + message.Length, PacketType.TYPE_GENERIC_RESPONSE, "")
		{
			m_message = message;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_GENERIC_RESPONSE + m_message;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			// The whole body is the message with no splitting, so the message may contain
			// separator characters.
			m_message = m_buffer;
		}
		public string message()
		{
			return(m_message);
		}
	};

	public class StatusPacket : Packet
	{
		public StatusPacket (int payload, string type, string buffer) : base(payload, type, buffer) {}
		public StatusPacket () : base(1, PacketType.TYPE_STATUS, "") {}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_STATUS;
			// A request with no body always serializes to "000001G".
			buffer = buffer.Length.ToString("D6") + buffer;
			return(buffer);
		}
	};

	public class StatusResponsePacket : Packet
	{
		public string m_masterLocation;
		public List<string> m_slavesLocations;

		/// <summary>
		/// The list is created before parse() so parse can append to it. The sending constructor
		/// copies the caller's list instead.
		/// </summary>
		public StatusResponsePacket (int payload, string type, string buffer) : base(payload, type, buffer) {
			m_slavesLocations = new List<string>();
			parse();
		}
		public StatusResponsePacket (List<string> slavesLocations, string masterLocation) : base(1, PacketType.TYPE_STATUS_RESPONSE, "")
		{
			m_masterLocation = masterLocation;
			m_slavesLocations = new List<string>(slavesLocations);
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_STATUS_RESPONSE;
			// For example, master "M1" with slaves "S1" and "S2" gives "HM1;S1|S2", which is 9
			// characters, so the result is "000009HM1;S1|S2".
			buffer += m_masterLocation + SEP_1;
			for (int i = 0; i < m_slavesLocations.Count; i++)
			{
				if (i > 0) buffer += SEP_2;

				buffer += m_slavesLocations[i];
			}
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			char[] seps = { CSEP_1 };
			string[] parts = m_buffer.Split(seps);
			// A body with no ';' gives one part, which leaves the master location null and the
			// slave list empty.
			if (parts.Length < 2) 
				return;

			m_masterLocation = parts[0];

			// "M1;" splits into ["M1", ""], meaning there are no slaves. Returning here keeps a
			// single empty name out of the list.
			if (parts[1].Length == 0) 
				return;

			// The seps array is reused with '|' for the slave list, since parts[1] holds every
			// slave name.
			seps[0] = CSEP_2;
			string[] slaveLocations = parts[1].Split(seps);
			for (int j = 0; j < slaveLocations.Length; j++)
			{
				m_slavesLocations.Add(slaveLocations[j]);
			}
		}
		public string masterLocation()
		{
			return(m_masterLocation);
		}
		public List<string> slavesLocations()
		{
			return(m_slavesLocations);
		}
	};

	// PacketType.TYPE_SESSION_LIST
	public class SessionListPacket : Packet
	{

		public SessionListPacket (int payload, string type, string buffer) : base(payload, type, buffer) {}
		/// <summary>
		/// A request with no body always serializes to "000001I".
		/// </summary>
		public SessionListPacket () : base(1, PacketType.TYPE_SESSION_LIST, "") {}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_SESSION_LIST;
			buffer = buffer.Length.ToString("D6") + buffer;
			return(buffer);
		}
	};

	// PacketType.TYPE_SESSION_LIST_RESPONSE
	public class SessionListResponsePacket : Packet
	{
		public List<string> m_sessions;

		public SessionListResponsePacket (int payload, string type, string buffer) : base(payload, type, buffer) {
			m_sessions = new List<string>();
			parse();
		}
		public SessionListResponsePacket (List<string> sessions) : base(1, PacketType.TYPE_SESSION_LIST_RESPONSE, "")
		{
			m_sessions = new List<string>(sessions);
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_SESSION_LIST_RESPONSE;
			// Session names are joined with ';', so ["s1","s2"] gives "Js1;s2", which is 6
			// characters, giving "000006Js1;s2". An empty list gives "000001J".
			for (int i = 0; i < m_sessions.Count; i++)
			{
				if (i > 0) buffer += SEP_1;

				buffer += m_sessions[i];
			}
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			string[] sessions = m_buffer.Split(CSEP_1);
			for (int i = 0; i < sessions.Length; i++)
			{
				// Empty entries are dropped, so an empty body or a stray ';' adds no blank session
				// names.
				if (sessions[i].Length > 0)
				{
					m_sessions.Add(sessions[i]);
				}
			}
		}
		public List<string> sessions()
		{
			return(m_sessions);
		}
	};

	// PacketType.TYPE_SET_SLAVE_SESSION
	public class SetSlaveSessionPacket : Packet
	{
		public string m_id;

		public SetSlaveSessionPacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public SetSlaveSessionPacket(string id) : base(1, PacketType.TYPE_SET_SLAVE_SESSION, "")
		{
			m_id = id;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_SET_SLAVE_SESSION;
			// The id is sent as-is with no separator, so id "42" gives "K42", which serializes to
			// "000003K42".
			buffer += m_id;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			m_id = m_buffer;
		}
		public string id()
		{
			return(m_id);
		}
	};

	// PacketType.TYPE_OPEN_VOTE
	public class OpenVotePacket : Packet
	{
		public int m_questionType;
		public int m_questionInputType;
		public int m_questionCountAnswers;
		public int m_questionCountAcceptedAnswers;
		public List<User> m_users;

		public OpenVotePacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public OpenVotePacket(int questionType, int questionInputType, int questionCountAnswers, int questionCountAcceptedAnswers, List<User> listUsers) : base(1, PacketType.TYPE_OPEN_VOTE, "")
		{
			m_questionType = questionType;
			m_questionInputType = questionInputType;
			m_questionCountAnswers = questionCountAnswers;
			m_questionCountAcceptedAnswers = questionCountAcceptedAnswers;
			m_users = new List<User>(listUsers);
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_OPEN_VOTE;
			// For example, values 1, 2, 4 and 1 with one user of address 12 at location "A" give
			// "L1;2;4;1;12:A", which is 13 characters, so the result is "000013L1;2;4;1;12:A".
			buffer += m_questionType.ToString() + SEP_1
					+ m_questionInputType.ToString() + SEP_1
					+ m_questionCountAnswers.ToString() + SEP_1
					+ m_questionCountAcceptedAnswers.ToString() + SEP_1;
			for (int i = 0; i < m_users.Count; i++)
			{
				if (i > 0) buffer += SEP_2;

				// Each user is written as value:location. On the receiving side, parse needs the
				// value part to read as an int.
				buffer += m_users[i].Address.Value + SEP_3 + m_users[i].Address.Location;
			}
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			char[] seps = { CSEP_1 };
			string[] parts = m_buffer.Split(seps);
			// With fewer than four parts this returns before m_users is created, so users() then
			// returns null.
			if (parts.Length < 4) 
				return;

			// int.Parse throws on a non-numeric field, so a bad header raises an exception rather
			// than being skipped.
			m_questionType = int.Parse(parts[0]);
			m_questionInputType = int.Parse(parts[1]);
			m_questionCountAnswers = int.Parse(parts[2]);
			m_questionCountAcceptedAnswers = int.Parse(parts[3]);

			m_users = new List<User>();
			// serialize always ends the header with ';', so its output always splits into at least
			// five parts. This check only returns early for bodies without that trailing
			// separator.
			if (parts.Length < 5) 
				return;

			seps[0] = CSEP_2;
			string[] users = parts[4].Split(seps);
			for(int j =0; j < users.Length; j++)
			{
				// The user list has already been split, so changing the shared seps array here
				// does not affect the loop.
				seps[0] = CSEP_3;
				string[] part = users[j].Split(seps);
				// With no users, parts[4] is empty and splits into one empty entry, which has a
				// single part and is skipped.
				if (part.Length < 2)
					continue;

				User u = new User();
				int address = int.Parse(part[0]);
				string location = part[1];
				// The wire order value:location is rebuilt as "SUNVOTE:" + location + ":" +
				// address before Address.Read, so "12:A" becomes "SUNVOTE:A:12".
				u.Address = Address.Read("SUNVOTE:" + location + ":" + address);
				m_users.Add(u);
			}
		}
		public int questionType()
		{
			return(m_questionType);
		}
		public int questionInputType()
		{
			return(m_questionInputType);
		}
		public int questionCountAnswers()
		{
			return(m_questionCountAnswers);
		}
		public int questionCountAcceptedAnswers()
		{
			return(m_questionCountAcceptedAnswers);
		}
		public List<User> users()
		{
			return(m_users);
		}
	};

	// PacketType.TYPE_CLOSE_VOTE
	public class CloseVotePacket : Packet
	{
		public CloseVotePacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public CloseVotePacket() : base(1, PacketType.TYPE_CLOSE_VOTE, "") {}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_CLOSE_VOTE;
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		/// <summary>
		/// A close-vote message carries no fields, so there is nothing to read.
		/// </summary>
		public void parse()
		{
		}
	};

	// PacketType.TYPE_NEW_ANSWER
	public class NewAnswerPacket : Packet
	{
		public int m_address;
		public string m_location;
		public string m_data;
		public int m_responseTime;

		public NewAnswerPacket(int payload, string type, string buffer) : base(payload, type, buffer) { parse(); }
		public NewAnswerPacket(int address, string location, string data, int responseTimeMs) : base(1, PacketType.TYPE_NEW_ANSWER, "")
		{
			m_address = address;
			m_location = location;
			m_data = data;
			m_responseTime = responseTimeMs;
		}
		public override string serialize()
		{
			string buffer = PacketType.TYPE_NEW_ANSWER;
			// No separator follows the last field. Address 5, location "A", data "B" and time 120
			// give "N5;A;B;120", which is 10 characters, so the result is "000010N5;A;B;120".
			buffer += m_address.ToString() + CSEP_1
					+ m_location + CSEP_1
					+ m_data + CSEP_1
					+ m_responseTime.ToString();
			buffer = buffer.Length.ToString("D6") + buffer;

			return(buffer);
		}
		public void parse()
		{
			char[] seps = { CSEP_1 };
			string[] parts = m_buffer.Split(seps);
			// Fields are taken by position, so location and data must not contain ';'. Otherwise
			// parts[3] would not be the response time and int.Parse could throw. With fewer than
			// four parts, the fields keep their defaults.
			if (parts.Length < 4) 
				return;

			m_address = int.Parse(parts[0]);
			m_location = parts[1];
			m_data = parts[2];
			m_responseTime = int.Parse(parts[3]);
		}
		public int address()
		{
			return(m_address);
		}
		public string location()
		{
			return(m_location);
		}
		public string data()
		{
			return(m_data);
		}
		public int responseTime()
		{
			return(m_responseTime);
		}
	};
}
