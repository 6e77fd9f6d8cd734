/// <summary>A pair of keys: the public one and the private one.</summary>
public readonly record struct KeyPair(string PublicKey, string PrivateKey);
