/// <summary>
/// Declares the single method closedCallBack, which implementers provide to receive a close
/// notification.
/// </summary>
public interface GoogleCallBack {
	
	void closedCallBack ();	
}
