using UnityEngine;

/// <summary>
/// Available transaction states you'll receive in purchase complete
/// events response
/// </summary>
public enum InAppPurchaseState  {
    /// <summary>
    /// Transaction was sucsefuly Finished
    /// </summary>
    Purchased,
	
	/// <summary>
	/// Transaction failed due to some error property of error field will be set if state was Failed
	/// </summary>
	Failed,
	
	/// <summary>
	///  The transaction is in the queue, but its final status is pending external action.
	///  Update your UI to show the deferred state,  and wait for another callback that indicates the final status.
	/// </summary>
	Deferred,

	/// <summary>
	/// Not technically a different state than Purchased, but it can sometimes be 
	/// useful to track especially with regards to hiding certain buy buttons in UI.
	/// 
	/// Restored items oftent require a completely different mechanism then just purchasing an in app object.
	/// For example, if you sell upgrades through in app purchases, you'll have to store these upgrades somewhere.
	/// 
	/// This is very important concept for understanding how in app purchases work on real world applications.
	/// 
	/// You must provide a way for user to restore: 
	/// - products, that were bought previously so user can buy them again, and continue using via restore procedure
	/// - non reusable rpoducts (consumables), that come in fixed amounts or simply should be purchased again after use
	/// 
	/// Good example - you sell health pots that are not reusable and restores you 50% of HP. In one hand user cant restore
	/// this products, in other hand they can buy them way before they will ever want to restore anything.
	/// 
	/// Bad example - you sell sword of infinity deamge, but don't remeber that user has bought those sword, and don't provide
	/// way to restore those products via UI.
	/// </summary>
	Restored,
}
