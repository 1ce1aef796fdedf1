// Stand-in for the Unibill billing SDK: the inventory comes from the Resources file "unibillInventory",
// every purchase answers unpaid (onPurchaseFailed) unless a test's own call sets paymentsSucceed,
// and virtual currency balances are kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public enum UnibillState { SUCCESS, SUCCESS_WITH_ERRORS, CRITICAL_ERROR }

public enum UnibillError {
	UNIBILL_INITIALISE_FAILED_WITH_CRITICAL_ERROR,
	UNIBILL_MISSING_INVENTORY,
}

public class PurchasableItem {
	public string Id;
	public string name;
	public string description;
	public string localizedPriceString;

	public override string ToString() {
		return Id + " (" + name + ", " + localizedPriceString + ")";
	}
}

public static class Unibiller {
	public static event Action<UnibillState> onBillerReady;
	public static event Action<PurchasableItem> onPurchaseComplete;
	public static event Action<PurchasableItem> onPurchaseFailed;
#pragma warning disable 0067 // nothing restores or cancels here; declared so the game can subscribe
	public static event Action<bool> onTransactionsRestored;
	public static event Action<PurchasableItem> onPurchaseCancelled;
#pragma warning restore 0067

	public static PurchasableItem[] AllPurchasableItems = new PurchasableItem[0];
	public static UnibillError[] Errors = new UnibillError[0];
	// Only a test sets this; the game and the player never do.
	public static bool paymentsSucceed;

	const string CurrencyKey = "unibill.currency.";

	/// <summary>
	/// Raises onBillerReady before returning and asks no store; localizedPriceString is the
	/// inventory's price attribute as written, where the real Unibill takes prices from the
	/// platform's store.
	/// </summary>
	public static void Initialise( object unused ) {
		List<PurchasableItem> items = new List<PurchasableItem>();
		UnibillState state = UnibillState.SUCCESS;
		Errors = new UnibillError[0];
		TextAsset inventory = Resources.Load<TextAsset>( "unibillInventory" );
		if( inventory == null ) {
			Errors = new UnibillError[] { UnibillError.UNIBILL_MISSING_INVENTORY };
			state = UnibillState.CRITICAL_ERROR;
		} else {
			try {
				XmlDocument doc = new XmlDocument();
				doc.LoadXml( inventory.text );
				foreach( XmlElement e in doc.GetElementsByTagName( "item" ) ) {
					items.Add( new PurchasableItem { Id = e.GetAttribute( "id" ), name = e.GetAttribute( "name" ),
						description = e.GetAttribute( "description" ), localizedPriceString = e.GetAttribute( "price" ) } );
				}
			} catch( XmlException ex ) {
				Debug.Log( "Unibiller: unreadable inventory: " + ex.Message );
				Errors = new UnibillError[] { UnibillError.UNIBILL_INITIALISE_FAILED_WITH_CRITICAL_ERROR };
				state = UnibillState.CRITICAL_ERROR;
			}
		}
		AllPurchasableItems = items.ToArray();
		Debug.Log( "Unibiller: ready " + state + ", " + AllPurchasableItems.Length + " items" );
		if( onBillerReady != null ) onBillerReady( state );
	}

	public static PurchasableItem GetPurchasableItemById( string id ) {
		foreach( PurchasableItem item in AllPurchasableItems ) {
			if( item.Id == id ) return item;
		}
		return null;
	}

	/// <summary>
	/// Answers before returning and never reaches a store: a listed item succeeds only while
	/// paymentsSucceed is set, and all else fails; the real Unibill passes the purchase to the
	/// platform's store and answers later.
	/// </summary>
	public static void initiatePurchase( PurchasableItem item, string developerPayload ) {
		bool known = item != null && Array.IndexOf( AllPurchasableItems, item ) >= 0;
		if( known && paymentsSucceed ) {
			Debug.Log( "Unibiller: purchase complete " + item.Id );
			if( onPurchaseComplete != null ) onPurchaseComplete( item );
		} else {
			Debug.Log( "Unibiller: purchase failed " + ( item == null ? "(no item)" : item.Id ) + ( known ? ": unpaid" : ": unknown item" ) );
			if( onPurchaseFailed != null ) onPurchaseFailed( item );
		}
	}

	public static decimal GetCurrencyBalance( string currencyId ) {
		decimal balance;
		string stored = PlayerPrefs.GetString( CurrencyKey + currencyId, "0" );
		return decimal.TryParse( stored, NumberStyles.Number, CultureInfo.InvariantCulture, out balance ) ? balance : 0m;
	}

	public static void CreditBalance( string currencyId, decimal amount ) {
		SetBalance( currencyId, GetCurrencyBalance( currencyId ) + amount );
	}

	public static bool DebitBalance( string currencyId, decimal amount ) {
		decimal balance = GetCurrencyBalance( currencyId );
		if( balance < amount ) return false;
		SetBalance( currencyId, balance - amount );
		return true;
	}

	static void SetBalance( string currencyId, decimal balance ) {
		PlayerPrefs.SetString( CurrencyKey + currencyId, balance.ToString( CultureInfo.InvariantCulture ) );
		PlayerPrefs.Save();
	}
}
