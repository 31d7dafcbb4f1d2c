/// <summary>
/// Two player slots, with first mapped to 0 and second to 1.
/// </summary>
public enum Players{
	first = 0,
	second = 1
};
