using System.Collections;
internal sealed class SequenceEnumerator : object, IEnumerator {
	private IImageFrame sequence;
	private readonly IEnumerator source;
	private IImageFrame current;
	public SequenceEnumerator(FrameSequence frames)
	: base() {
		sequence = frames;
		source = frames.CreateEnumerator();
		Reset();
	}
	public object Current {
		get {
			if (current == null) {
				if (source != null) {
					current = FrameSequence.CreateFrame(source.Current as DataEntry);
				}
			}
			return (object)current;
		}
	}
	public bool MoveNext() {
		if (current != null) {
			current.Dispose();
			current = (IImageFrame)null;
		}
		if (source != null) {
			return source.MoveNext();
		}
		return false;
	}
	public void Reset() {
		if (current != null) {
			current.Dispose();
			current = (IImageFrame)null;
		}
		if (source != null) {
			source.Reset();
		}
	}
}
