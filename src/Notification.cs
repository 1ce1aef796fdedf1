using System;

/// <summary>
/// One scheduled notification; repeatingInterval is in milliseconds, 0 for a single one.
/// </summary>
public class Notification {
	public int id;
	public string ticker;
	public DateTime date;
	public long repeatingInterval;
	public string androidStatusTitle;
	public string title;
	public string message;

	public Notification (int id, string ticker, DateTime date, long repeatingInterval, string androidStatusTitle, string title, string message) {
		this.id = id;
		this.ticker = ticker;
		this.date = date;
		this.repeatingInterval = repeatingInterval;
		this.androidStatusTitle = androidStatusTitle;
		this.title = title;
		this.message = message;
	}
}
