namespace _18B699770
{
	public interface IBakedAnimDataProvider
	{
		bool HasData(ALRALIA.T_8BE82202 key);

		void Sample(ALRALIA.T_58A5E6E2 data, float time);

		void Clear();
	}
}
