/*
 * Static wrapper around Unibill that turns its callbacks into this class's own events. Init
 * attaches the Unibiller handlers and calls Initialise while the store isn't ready. onBillerReady
 * sets isReady on success, and also on success with errors, in which case it raises
 * InitFailedEvent instead of ReadyEvent. Purchase starts a transaction only when the store is
 * ready and otherwise raises PurchaseFailedEvent at once. A completed purchase bumps a stored
 * counter, sends two analytics events and refreshes player info, and only then raises
 * PurchaseSucceededEvent.
 */
using UnityEngine;

public static class StoreManager {
	public static bool isReady;
	static bool isListening;
	public static bool loggingEnabled = true;
	
	public static event EventExtensions.EventDelegate ReadyEvent;
	public static event EventExtensions.EventDelegate InitFailedEvent;
	public static event EventExtensions.EventDelegate<string> PurchaseSucceededEvent;
	public static event EventExtensions.EventDelegate<string> PurchaseCancelledEvent;
	public static event EventExtensions.EventDelegate<string> PurchaseFailedEvent;
	public static event EventExtensions.EventDelegate<bool> RestoreCompletedEvent;
	
	public static void Init() {
		if( !isReady ) {
			// isListening stops repeated Init calls before readiness from attaching duplicate
			// handlers, while Initialise is still retried each time.
			if( !isListening ) {
				Unibiller.onBillerReady += onBillerReady;
				Unibiller.onTransactionsRestored += onTransactionsRestored;
				Unibiller.onPurchaseComplete += onPurchased;
				Unibiller.onPurchaseCancelled += onCancelled;
				Unibiller.onPurchaseFailed += onFailed;
				isListening = true;
			}
			Unibiller.Initialise( null );
		}
	}
	
	public static void Purchase( string id ) {
		if( isReady ) {
			Unibiller.initiatePurchase( Unibiller.GetPurchasableItemById( id ), string.Empty );
		} else {
			EventExtensions.EventExtensions.Fire( PurchaseFailedEvent, id );
		}
	}
	
	/// <summary>
	/// Returns Unibiller's array as is, without making a copy.
	/// </summary>
	public static PurchasableItem[] GetAvailableItems() {
		return Unibiller.AllPurchasableItems;
	}
	
	static void onBillerReady( UnibillState state ) {
		if( loggingEnabled ) {
		}
		
		if( state == UnibillState.SUCCESS ) {
			isReady = true;
			EventExtensions.EventExtensions.Fire( ReadyEvent );
		} else if( state == UnibillState.SUCCESS_WITH_ERRORS ) {
			isReady = true;
			
			foreach( string error in GetErrors() ) {
			}
			
			EventExtensions.EventExtensions.Fire( InitFailedEvent );
		} else {
			// Any other state leaves isReady false, so a later Init calls Initialise again.
			EventExtensions.EventExtensions.Fire( InitFailedEvent );
		}
	}
	
	static void onTransactionsRestored( bool success ) {
		if( loggingEnabled ) {
		}
		
		EventExtensions.EventExtensions.Fire( RestoreCompletedEvent, success );
	}
	
	
	
	static void AwardPoints( int num ) {
		MainLoader.Instance.playerDataHolder.ChangeGlobalScores(0, 0, num);
	}
	
	static void ItemPurchased( string id ) {
        // This is a running total of completed purchases across runs, kept in PlayerPrefs. The
        // third purchase ever, for example, sends "3" to analytics.
        int count = PlayerPrefs.GetInt("shop.purchase_counter", 0);
		count++;
		PlayerPrefs.SetInt("shop.purchase_counter", count);
		AnalGooglePlug.SendEventtoGoogle("Shop_purchase_counter", count.ToString(), "", 0L);
		AnalGooglePlug.SendEventtoGoogle("Shop_bought", id, "", 0L);

		switch (id)
		{
		case "12":
                AwardPoints(0);
			break;
		case "13":
                AwardPoints(0);
			break;
		case "14":
                AwardPoints(0);
			break;
		case "15":
                AwardPoints(0);
			break;
		case "16":
                AwardPoints(0);
			break;
		}

		// This runs for every purchased id, whether or not the switch matched it.
		PlayerInfoController.UpdateAll();
	}
	
	static void onPurchased( PurchasableItem item ) {
		if( loggingEnabled ) {
		}
        
		// Purchase bookkeeping runs before PurchaseSucceededEvent, so listeners see updated player
		// data.
		ItemPurchased( item.Id );
        
		EventExtensions.EventExtensions.Fire( PurchaseSucceededEvent, item.Id );
	}
	
	static void onCancelled( PurchasableItem item ) {
		if( loggingEnabled ) {
		}
		
		EventExtensions.EventExtensions.Fire( PurchaseCancelledEvent, item.Id );
	}
	
	static void onFailed( PurchasableItem item ) {
		if( loggingEnabled ) {
		}
		
		EventExtensions.EventExtensions.Fire( PurchaseFailedEvent, item.Id );
	}
	
	/// <summary>
	/// Each Unibiller error becomes its ToString text, in the same order. With no errors, the
	/// result is an empty array.
	/// </summary>
	public static string[] GetErrors() {
		UnibillError[] errors = Unibiller.Errors;
		string[] messages = new string[ errors.Length ];
		
		for( int i = 0; i < messages.Length; i++ ) {
			messages[ i ] = errors[ i ].ToString();
		}
		
		return messages;
	}
}
