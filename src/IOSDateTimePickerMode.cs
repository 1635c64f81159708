/// <summary>
/// Four picker modes numbered from 1, so default 0 matches none.
/// </summary>
public enum IOSDateTimePickerMode {
	Time = 1,
	Date = 2,
	DateAndTime = 3,
	CountdownTimer = 4,
}
