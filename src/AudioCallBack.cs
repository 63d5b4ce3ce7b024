/// <summary>
/// Called by AudioPlayer once a clip's length has passed.
/// </summary>
public delegate void AudioCallBack();
