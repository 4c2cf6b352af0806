namespace AnimationBaking
{
	public interface IBakedAnimDataProvider
	{
		bool HasData(ALRALIA.T_8BE82202 key);

		void Sample(ALRALIA.T_58A5E6E2 data, float time);

		void Clear();

		/// <summary>
		/// Binds the data to the scene's objects; false when it does not fit the scene.
		/// </summary>
		bool Initialize(ALRALIA.T_8BE82202 scene);
	}
}
