using System;
using Lorneno.Client.Base;

namespace Lorneno.Client.BusinessObjects
{
	/// <summary>
	/// What a collaboration call did: Add, Update, Delete and Retrieve for shares, members and
	/// contents; the screens that list shares see BeginGetShares and BeginDeleteShare.
	/// </summary>
	public enum CollSvcOpType
	{
		Add,
		Update,
		Delete,
		Retrieve,
		BeginGetShares,
		BeginDeleteShare,
		/// <summary>
		/// The quick share's name for a share added.
		/// </summary>
		CollSvcGeneric_Add_Shares = Add
	}

	/// <summary>
	/// A share call completed; LornenoShares holds the shares read (BeginGetShares).
	/// </summary>
	public class ShareOperationEventArgs : EventArgs
	{
		private CollSvcOpType _enOperationType;
		private LornenoShare[] _arrLornenoShares;

		public ShareOperationEventArgs(CollSvcOpType enOperationType, LornenoShare[] arrLornenoShares)
		{
			_enOperationType = enOperationType;
			_arrLornenoShares = arrLornenoShares;
		}

		public CollSvcOpType OperationType
		{
			get { return _enOperationType; }
		}

		public LornenoShare[] LornenoShares
		{
			get { return _arrLornenoShares; }
		}
	}

	/// <summary>
	/// A member call completed; LornenoShareMembers holds the members read (Retrieve).
	/// </summary>
	public class MemberOperationEventArgs : EventArgs
	{
		private CollSvcOpType _enOperationType;
		private LornenoShareMember[] _arrLornenoShareMembers;

		public MemberOperationEventArgs(CollSvcOpType enOperationType, LornenoShareMember[] arrLornenoShareMembers)
		{
			_enOperationType = enOperationType;
			_arrLornenoShareMembers = arrLornenoShareMembers;
		}

		public CollSvcOpType OperationType
		{
			get { return _enOperationType; }
		}

		public LornenoShareMember[] LornenoShareMembers
		{
			get { return _arrLornenoShareMembers; }
		}
	}

	/// <summary>
	/// A content call completed; LornenoShareContents holds the contents read (Retrieve).
	/// </summary>
	public class ContentOperationEventArgs : EventArgs
	{
		private CollSvcOpType _enOperationType;
		private LornenoShareContent[] _arrLornenoShareContents;

		public ContentOperationEventArgs(CollSvcOpType enOperationType, LornenoShareContent[] arrLornenoShareContents)
		{
			_enOperationType = enOperationType;
			_arrLornenoShareContents = arrLornenoShareContents;
		}

		public CollSvcOpType OperationType
		{
			get { return _enOperationType; }
		}

		public LornenoShareContent[] LornenoShareContents
		{
			get { return _arrLornenoShareContents; }
		}
	}

	/// <summary>
	/// A collaboration call failed: the service could not be reached, refused the member or
	/// answered with a fault.
	/// </summary>
	public class CollSvcErrorEventArgs : EventArgs
	{
		private Exception _objException;

		public CollSvcErrorEventArgs(Exception objException)
		{
			_objException = objException;
		}

		public Exception Exception
		{
			get { return _objException; }
		}
	}
}
