/*
 * Callback contract that receives one finished result of type R, constrained to Result, through a
 * single onResult call.
 */
using UnityEngine;
namespace Com.Google.Android.Gms.Common.Api {
	public interface ResultCallback<R> where R : Result {
		// Metadata: Signature: (Landroid/os/Result;)V
		void onResult(R arg_Result_1);
	}
}
