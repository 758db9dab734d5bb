/// <summary>Where the client was distributed from: the number config.bytes holds as "Referer", sent with every request.</summary>
internal enum RefererInfo
{
}
