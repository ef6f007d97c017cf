/*
 * Tests two stream helpers. The first reads a string with a uint length prefix from a
 * BinaryReader. The second copies an exact byte count between streams even when the source returns
 * short reads. Trickle caps every Read at three bytes, so the copy has to loop.
 */
using System.IO;
using System.Text;
using Xunit;

public class UtilsTests
{
    // A stream that hands out at most 3 bytes a read.
    class Trickle : MemoryStream
    {
        public Trickle(byte[] data) : base(data) { }
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, System.Math.Min(count, 3));
    }

    [Fact]
    public void ReadCustomStringReadsLengthPrefixedUtf8()
    {
        var text = Encoding.UTF8.GetBytes("pingüino");
        var data = new MemoryStream();
        var writer = new BinaryWriter(data);
        // The prefix counts UTF-8 bytes, not characters: "ü" takes two bytes, so eight characters
        // give a length of nine.
        writer.Write((uint)text.Length);
        writer.Write(text);
        // The trailing byte shows the reader takes exactly the prefixed bytes and no more.
        writer.Write((byte)42);
        data.Position = 0;
        var reader = new BinaryReader(data);

        Assert.Equal("pingüino", reader.ReadCustomString());
        Assert.Equal(42, reader.ReadByte());
    }

    [Theory]
    [InlineData(4)]
    [InlineData(64)]
    public void CopyToStreamCopiesExactlyTheBytesAskedFromShortReads(int bufferSize)
    {
        var src = new Trickle(Encoding.ASCII.GetBytes("0123456789abcdef"));
        var dst = new MemoryStream();

        // Buffer size 4 is smaller than the count of 10, and 64 is larger; in both cases exactly
        // 10 bytes must move and src must stop at position 10.
        Utils.CopyToStream(src, dst, new byte[bufferSize], 10);

        Assert.Equal("0123456789", Encoding.ASCII.GetString(dst.ToArray()));
        Assert.Equal(10, src.Position);
        // Only 6 bytes remain for a request of 10, so EndOfStreamException is expected; the task
        // with a 5000 ms wait makes a copy that spins on zero-byte reads fail instead of hanging.
        Assert.True(System.Threading.Tasks.Task.Run(() => Assert.Throws<EndOfStreamException>(() => Utils.CopyToStream(src, dst, new byte[bufferSize], 10))).Wait(5000));
    }
}
