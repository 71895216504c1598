/*
 * Declares the contract for an API result object, which reports its outcome as a Status through
 * getStatus.
 */
using UnityEngine;
namespace Com.Google.Android.Gms.Common.Api {
	public interface Result {
		// Metadata: Signature: ()Lcom/google/android/gms/common/api/Status;
		Status getStatus();
	}
}
