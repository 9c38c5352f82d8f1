// Stand-in for Xamarin.iOS (headless): CloudKit's container. The signed-in iCloud account is the J5_USER_ACCOUNT setting; with none set, asking for the user's record answers "not authenticated".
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

		public void FetchUserRecordId(Action<CKRecordID, NSError> completionHandler)
		{
			var account = Environment.GetEnvironmentVariable("J5_USER_ACCOUNT");
			Task.Run(() =>
			{
				if (string.IsNullOrEmpty(account))
					completionHandler(null, new NSError(new NSString("CKErrorDomain"), 9));
				else
					completionHandler(new CKRecordID(account), null);
			});
		}
	}
}
