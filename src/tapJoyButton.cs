/*
 * A shop buy button subclass that adds nothing of its own.
 */
using UnityEngine;

public class tapJoyButton : ShopBuyButton {

}
