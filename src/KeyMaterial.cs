/// <summary>A key and the initialisation vector derived with it.</summary>
public readonly record struct KeyMaterial(byte[] Key, byte[] Iv);
