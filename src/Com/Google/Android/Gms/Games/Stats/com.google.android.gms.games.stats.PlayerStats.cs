using UnityEngine;
namespace Com.Google.Android.Gms.Games.Stats {
	public interface PlayerStats {
		// Metadata: Signature: ()F
		float getAverageSessionLength();
		// Metadata: Signature: ()F
		float getChurnProbability();
		// Metadata: Signature: ()I
		int getDaysSinceLastPlayed();
		// Metadata: Signature: ()I
		int getNumberOfPurchases();
		// Metadata: Signature: ()I
		int getNumberOfSessions();
		// Metadata: Signature: ()F
		float getSessionPercentile();
		// Metadata: Signature: ()F
		float getSpendPercentile();
	}
}
