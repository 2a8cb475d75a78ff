// Stand-in for the maker's multiplayer game-server SDK: the emoticon packet, which player slot
// shows which emoticon.
public class FHPacketEmoticon
{
	public int PlayerSlotIndex;
	public int EmoticonType;
}
