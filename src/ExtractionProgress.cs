/*
 * Progress record handed to ProcessCallback, extending FileEventArgs with a processed byte count,
 * cancelled and finished flags, and an error. Every accessor is a plain get or set with no checks,
 * so when and in what order these values are written is left to callers such as
 * CabExtractor.ConvertFile.
 */
using System;

internal sealed class ExtractionProgress : FileEventArgs {
  private long bytesDone;
  private bool cancelled;
  private bool finished;
  private Exception error;

  public ExtractionProgress(string filePath) : base(filePath) {}
  public ExtractionProgress(string filePath, bool isLoaderStream) : base(filePath, isLoaderStream) {}
  
  public long GetBytesDone() {
    return this.bytesDone;
  }
  
  public void SetBytesDone(long bytesDone) {
    this.bytesDone = bytesDone;
  }
  
  public bool IsCancelled() {
    return this.cancelled;
  }
  
  public void SetCancelled(bool cancelled) {
    this.cancelled = cancelled;
  }

  public bool IsFinished() {
    return this.finished;
  }

  public void SetFinished(bool finished) {
    this.finished = finished;
  }
  
  public Exception GetError() {
    return this.error;
  }
  
  public void SetError(Exception error) {
    this.error = error;
  }
}
