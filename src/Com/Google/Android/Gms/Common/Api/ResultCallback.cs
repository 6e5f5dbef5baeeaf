/*
 * Declares a callback that receives a result constrained to Result implementations.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface ResultCallback<R> where R : Result
	{
		void onResult (R result);
	}
}
