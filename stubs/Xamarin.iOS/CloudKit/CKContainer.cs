// Stand-in for Xamarin.iOS (headless): CloudKit's container; no iCloud account is signed in here, so asking for the user's record answers "not authenticated".
using System;
using System.Threading.Tasks;
using Foundation;

namespace CloudKit
{
	public class CKRecordID : NSObject
	{
		public CKRecordID(string recordName) => RecordName = recordName;

		public string RecordName { get; }
	}

	public class CKContainer : NSObject
	{
		public static CKContainer DefaultContainer { get; } = new CKContainer();

		public void FetchUserRecordId(Action<CKRecordID, NSError> completionHandler) =>
			Task.Run(() => completionHandler(null, new NSError(new NSString("CKErrorDomain"), 9)));
	}
}
