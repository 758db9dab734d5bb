/// <summary>The tabs of the hero screen.</summary>
internal enum HeroTab
{
	heroinventory,
	herostats,
	petstats,
	effects
}
