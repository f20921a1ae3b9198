/*
 * Checks that Messenger channels deliver typed broadcasts to their listeners and throw on a
 * mismatched signature, an unknown removal or a missing required listener.
 */
using Xunit;

public class MessengerTests : Launch
{
	[Fact]
	public void ListenersHearTheirChannelUntilRemoved()
	{
		string heard = "";
		Callback<bool> one = b => heard += "1";
		Messenger<bool>.AddListener("one", one);
		Messenger<int, string>.AddListener("two", (i, s) => heard += i + s);
		Messenger<int, int, int>.AddListener("three", (a, b, c) => heard += a + b + c);
		Messenger<bool>.Broadcast("one", true);
		Messenger<int, string>.Broadcast("two", 2, "x");
		Messenger<int, int, int>.Broadcast("three", 1, 1, 1);
		Messenger<bool>.RemoveListener("one", one);
		Messenger<bool>.Broadcast("one", true);
		// The second listener appends 2 + "x" as "2x" and the third appends the sum 3. The
		// broadcast after removal adds nothing.
		Assert.Equal("12x3", heard);
	}

	[Fact]
	public void AnotherSignatureOrAMissingListenerThrows()
	{
		Messenger<bool>.AddListener("signature", b => { });
		Assert.Throws<BroadcastException>(() => Messenger<int, int>.Broadcast("signature", 1, 2));
		Assert.Throws<ListenerException>(() => Messenger<int, int>.AddListener("signature", (a, b) => { }));
		Assert.Throws<ListenerException>(() => Messenger<bool>.RemoveListener("nobody", b => { }));
		Assert.Throws<BroadcastException>(() => Messenger<bool>.Broadcast("nobody", true, MessengerMode.REQUIRE_LISTENER));
	}
}
