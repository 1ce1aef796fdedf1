/// <summary>
/// Countries, mostly in alphabetical order, numbered implicitly from 0, so inserting or reordering
/// members changes their values.
/// </summary>
public enum ENationalityType
{
	Australia,
	Belgium,
	Brazil,
	Canada,
	China,
	Colombia,
	Denmark,
	Egypt,
	Uk,
	France,
	Germany,
	India,
	Indonesia,
	Israel,
	Italy,
	Japan,
	Malaysia,
	Mexico,
	Netherlands,
	Poland,
	Portugal,
	Romania,
	Russia,
	SaudiArabia,
	SouthCorea,
	Spain,
	Sweden,
	Swiss,
	Taiwan,
	Thailand,
	Turkey,
	Ukraine,
	Urugway,
	USA,
	Vietnam

}
