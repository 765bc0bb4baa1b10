/*
 * User record with personal details, login fields, a photo byte array, admin flags and a
 * UserAccessCollection of per-module rights. The constructor sets nothing, so the collection
 * starts null.
 */
using System;
using Vellaza.Pelnonix.Validation;
using Vellaza.Pelnonix.BusinessEntities.Localization;

namespace Vellaza.Pelnonix.BusinessEntities
{
	public class User : BusinessBase
	{
		/// <summary>
		/// The id override uses an explicit backing field, _mId, where the other entities use
		/// auto-properties; it reads and writes the same way.
		/// </summary>
		public override int mId { get { return _mId; } set { _mId = value; } } //end prop ID
		private int _mId;

		public string mFirstName { get; set; }
		public string mMiddleName { get; set; }
		public string mLastName { get; set; }
		public string mContactNum { get; set; }
		/// <summary>
		/// mPhoto holds an array reference, so a caller that changes the array after assigning it
		/// also changes this user's photo.
		/// </summary>
		public Byte[] mPhoto { get; set; }
		public string mUserName { get; set; }
		public string mPassword { get; set; }
		public string mUserUserFullName { get; set; }
		public UserAccessCollection mUserAccessCollection { get; set; }
		public int mPersonnelId { get; set; }
		public string mAbbreviation { get; set; }
		public string mDesignation { get; set; }
		public string mModulesItemKey { get; set; }
		public string mEmail { get; set; }
		public string mAppPassword { get; set; }

		/// <summary>
		/// Stores the argument unchanged, exactly as assigning mPassword would; a null argument is
		/// kept as null.
		/// </summary>
		public void SetPassword(string newPassword)
		{
			mPassword = newPassword;
		} //end method SetPassword

		public bool mCheckIfAdmin { get; set; }
		public bool mCheckIfSuperadmin { get; set; }
		public string mModuleRoles { get; set; }

		public User() { }

	} //end of class User
}
