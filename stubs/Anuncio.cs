// Stand-in for the game's ad interstitial; ad services are not rebuilt here, and no script calls a member of it.
public class Anuncio
{
}
