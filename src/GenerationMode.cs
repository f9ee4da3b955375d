public enum GenerationMode
{
	Traffic,
	Nothing
}
