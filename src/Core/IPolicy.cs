using System;

namespace NorteNor.Interop.Core
{
	/// <summary>
	/// Values are stored as policy data, so the numbers are part of the contract. Renumbering would
	/// reinterpret already stored reminder settings, for example a stored 3 would no longer mean
	/// one week.
	/// </summary>
	public enum NaggingPeriodReminder
	{
		/// <summary>
		/// Zero means no reminder, so a cleared or never written value switches reminders off.
		/// </summary>
		Disabled = 0,
		Nextlogon = 1,
		InOneDay = 2,
		InOneWeek = 3,
		InOneMonth = 4
	}

	/// <summary>
	/// Rights are combined bitwise, so test them with a mask, for example (rights &amp;
	/// AdminCanWrite) != 0. An equality check fails on composites such as Default, which is 1 | 4 |
	/// 8 = 13.
	/// </summary>
	[Flags]
	public enum PolicyEditRights
	{
		/// <summary>
		/// Zero means no party may read or write. It also makes default(PolicyEditRights) deny
		/// everything.
		/// </summary>
		None = 0,
		UserCanRead = 1,
		UserCanWrite = 2,
		AdminCanRead = 4,
		AdminCanWrite = 8,

		/// <summary>
		/// Read rights only, with the value 1 | 4 = 5. Neither user nor admin holds a write bit.
		/// </summary>
		ReadOnly = UserCanRead | AdminCanRead,
		/// <summary>
		/// Both parties may read but only the admin may write. The value is 1 | 4 | 8 = 13, and
		/// UserCanWrite is left clear.
		/// </summary>
		Default = UserCanRead | AdminCanRead | AdminCanWrite
	}

	/// <summary>
	/// Identifies source type for policy data. 
	/// </summary>
	public enum PolicySource
	{
		/// <summary>
		/// First policy layer in the hierarchy which is the policy currently used. 
		/// It can be retrieved from any policy source. 
		/// </summary>
		Current,

		/// <summary>
		/// Last policy layer in the hierarchy which is used if none of the remaining policy layers are set. 
		/// This is the read-only source, as it can be neither written nor deleted.
		/// </summary>
		Default, 

		/// <summary>
		/// Third policy layer in the hierarchy which stores policy settings for the current local host. 
		/// Used if neither Group Policy nor User policies are set.
		/// </summary>
		Local,

		/// <summary>
		/// Second policy layer in the hierarchy which stores policy settings from Active Directory Group Policy Objects (GPOs), 
		/// if the local host is part of a managed enterprise network. Used when no User policy is set.
		/// </summary>
		GroupPolicy,

		/// <summary>
		/// Is the top policy layer in the hierarchy and stores settings for the current user. Settings at this level overwrite those at any other level.
		/// </summary>
		User
	}

	/// <summary>
	/// A single policy setting resolved across layers. Layers are ranked User above GroupPolicy
	/// above Local above Default, and Current is the effective value. The enum's declaration order
	/// does not follow this ranking, so do not rank layers by their numeric value.
	/// </summary>
	public interface IPolicy
	{
		/// <summary>
		/// The name is for display or lookup and is separate from the GUID key in PolicyKeys under
		/// which the policy is registered.
		/// </summary>
		String Name { get; }
		/// <summary>
		/// Callers should check these rights before calling Write or Delete, because the interface
		/// itself does not enforce them.
		/// </summary>
		PolicyEditRights EditRights { get; }

		// Methods
		Object Read(PolicySource policySource);
		/// <summary>
		/// Write and Delete take no PolicySource, so the implementation decides which layer is
		/// changed. The Default layer is documented as never writable or deletable.
		/// </summary>
		void Write(Object value);
		/// <summary>
		/// Removing a layer's value makes Read(Current) fall through to the next lower layer,
		/// ending at Default.
		/// </summary>
		void Delete();
	}

	/// <summary>
	/// The GUID strings are persisted identifiers shared with stored policy data and the service.
	/// Changing a value orphans existing settings, and each key must stay unique.
	/// </summary>
	public static class PolicyKeys
	{
		// ==Cred UI
		public const string SelfEnrollmentPolicy = "58B77664-3602-406D-B428-23479CEBE4E3";
		/// <summary>
		/// Cred UI keys are grouped here; keep new UI keys alongside them with freshly generated
		/// GUIDs.
		/// </summary>
		public const string CredentialsRoaming = "70818DE2-F24E-4463-8314-2EAE2B15CEDA";
		/// <summary>
		/// This key is a fixed identifier and must not be regenerated.
		/// </summary>
		public const string NetworkSupport = "27487547-DDE4-42B8-B69B-9E61CBC46144";
		/// <summary>
		/// This key is a fixed identifier and must not be regenerated.
		/// </summary>
		public const string StandaloneMode = "A77371F6-F63B-41E2-867A-F4372D2170E8";
		/// <summary>
		/// This key is a fixed identifier and must not be regenerated.
		/// </summary>
		public const string SupportedUserTypes = "38F7350D-17F2-4FE0-84C8-61D47571ADA5";
		/// <summary>
		/// This key is a fixed identifier and must not be regenerated.
		/// </summary>
		public const string PasswordManagerDisabled = "31F6A323-1EC0-40FF-B15A-9C9191DAA86C";

		// Logon credentials policy
		public const string LogonUserPolicy = "56E81269-9504-412E-ABE5-71A1CA576EE4";
		/// <summary>
		/// The admin key is the counterpart of LogonUserPolicy, so user and admin logon rules are
		/// stored separately.
		/// </summary>
		public const string LogonAdminPolicy = "C091A9B6-8BAA-4379-85E5-C5AD112BF085";
		/// <summary>
		/// Nagging settings come in user and admin pairs, so a change to one usually needs the
		/// matching change to its partner.
		/// </summary>
		public const string LogonUserNaggingPeriod = "35ED007C-97A5-415E-8DA9-673BA08E340D";
		/// <summary>
		/// This key is the admin counterpart of LogonUserNaggingPeriod.
		/// </summary>
		public const string LogonAdminNaggingPeriod = "FBDAA0D9-89F4-4059-92B0-ACD566ADCA71";
		/// <summary>
		/// The value stored under this key is a NaggingPeriodReminder.
		/// </summary>
		public const string LogonUserNaggingPeriodReminder = "362D8485-BC3B-4B04-8DE1-32A04A5EDBD1";
		/// <summary>
		/// The value stored under this key is a NaggingPeriodReminder, which is the admin
		/// counterpart.
		/// </summary>
		public const string LogonAdminNaggingPeriodReminder = "06E4D827-6248-41B2-9B47-1457123D0BF7";

		// Session credentials policy
		public const string SessionUserPolicy = "559FCB1B-5483-42BF-9B70-2664C3AAA858";
		/// <summary>
		/// This key is the admin counterpart of SessionUserPolicy, and the session rules are
		/// separate from the logon rules.
		/// </summary>
		public const string SessionAdminPolicy = "2AFAD9D6-6879-46EF-96C6-1F3FDA898564";
	}
}
