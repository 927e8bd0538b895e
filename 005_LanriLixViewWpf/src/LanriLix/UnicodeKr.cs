using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriLix
{
	public static class UnicodeKR
	{
		/// <summary>
		/// Keys are QWERTY letters. A shifted key is looked up at c + 1000, e.g. shifted 'r' (114)
		/// at char 1114, which holds ㄲ.
		/// </summary>
		private static readonly Dictionary<char, char> Consonants =
			new Dictionary<char, char>
		{
			{'r', 'ㄱ'}, {'њ', 'ㄲ'}, {'s', 'ㄴ'},
			{'e', 'ㄷ'}, {'э', 'ㄸ'}, {'f', 'ㄹ'},
			{'a', 'ㅁ'}, {'q', 'ㅂ'}, {'љ', 'ㅃ'},
			{'t', 'ㅅ'}, {'ќ', 'ㅆ'}, {'d', 'ㅇ'},
			{'w', 'ㅈ'}, {'џ', 'ㅉ'}, {'c', 'ㅊ'},
			{'z', 'ㅋ'}, {'x', 'ㅌ'}, {'v', 'ㅍ'},
			{'g', 'ㅎ'}
		};

		private static readonly Dictionary<char, char> Vowels =
			new Dictionary<char, char>
		{
			{'k', 'ㅏ'}, {'o', 'ㅐ'}, {'ї', 'ㅒ'},
			{'i', 'ㅑ'}, {'j', 'ㅓ'}, {'p', 'ㅔ'},
			{'ј', 'ㅖ'}, {'u', 'ㅕ'}, {'h', 'ㅗ'},
			{'y', 'ㅛ'}, {'n', 'ㅜ'}, {'b', 'ㅠ'},
			{'m', 'ㅡ'}, {'l', 'ㅣ'}
		};

		// 한글 유니코드 자모 리스트
		static readonly char[] ChoSung = {
	'ㄱ', 'ㄲ', 'ㄴ', 'ㄷ', 'ㄸ', 'ㄹ', 'ㅁ', 'ㅂ',
	'ㅃ', 'ㅅ', 'ㅆ', 'ㅇ', 'ㅈ', 'ㅉ', 'ㅊ', 'ㅋ',
	'ㅌ', 'ㅍ', 'ㅎ'
};
		// 중성에 대해 순서대로 중성조합 이름을 적으면 중성조합 출력에 용이하고
		// 인덱스가 0 ~ 20 이므로 인덱스 직접 출력에도 용이합니다.
		static readonly char[] JungSung = {
	'ㅏ', 'ㅐ', 'ㅑ', 'ㅒ', 'ㅓ', 'ㅔ', 'ㅕ', 'ㅖ',
	'ㅗ', 'ㅘ', 'ㅙ', 'ㅚ', 'ㅛ', 'ㅜ', 'ㅝ', 'ㅞ',
	'ㅟ', 'ㅠ', 'ㅡ', 'ㅢ', 'ㅣ'
};

		// 종성에 대해 순서대로 종성조합 이름을 적으면 종성조합 출력에 용이하고
		// 인덱스가 1 ~ 27 이므로 인덱스 직접 출력에는 -1 해주어야 합니다.
		static readonly char[] JongSung = {
	'ㄱ', 'ㄲ', 'ㄳ', 'ㄴ', 'ㄵ', 'ㄶ', 'ㄷ', 'ㄹ',
	'ㄺ', 'ㄻ', 'ㄼ', 'ㄽ', 'ㄾ', 'ㄿ', 'ㅀ', 'ㅁ',
	'ㅂ', 'ㅄ', 'ㅅ', 'ㅆ', 'ㅇ', 'ㅈ', 'ㅊ', 'ㅋ',
	'ㅌ', 'ㅍ', 'ㅎ'
};

		public static char ConvertConsonant(char c, bool isShift)
		{
			char result = '\0';
			// Shift is folded in by adding 1000. A key with no entry returns '\0'.
			char inputChar = isShift ? (char)(c + 1000) : c;
			Consonants.TryGetValue(inputChar, out result);
			return result;
		}

		public static char ConvertVowel(char c, bool isShift)
		{
			char result = '\0';
			char inputChar = isShift ? (char)(c + 1000) : c;
			Vowels.TryGetValue(inputChar, out result);
			return result;
		}

		public static int[] Concat(char c1, char c2)
		{
			ushort uc1 = c1;
			// An entry of -1 means no syllable in that slot. result[1] is set only when a final
			// consonant moves onto a new syllable.
			int[] result = { -1, -1 }; // 한글 유니코드 (가~힣) (44032 ~ 55203)

			// 앞 캐릭터가 초성, 뒷 캐릭터가 중성인 경우
			if (ChoSung.ToList().Contains(c1) && JungSung.ToList().Contains(c2))
			{
				int cIndex = ChoSung.ToList().IndexOf(c1);
				int jIndex = JungSung.ToList().IndexOf(c2);
				// Syllable = 0xAC00 + 588·initial + 28·medial + final, where 588 = 21·28. E.g.
				// ㄴ(2)+ㅏ(0) = 0xAC00 + 1176 = 0xB098, '나'.
				result[0] = 0xAC00 + (588 * cIndex) + (28 * jIndex);
				// 초성과 중성중 하나라도 없으면 2개로 출력, 둘다 있으면 한글돼서 1개만 출력
			}

			// 앞 캐릭터가 완성된 한글 글자인 경우
			if (c1 >= 0xAC00 && c1 <= 0xD7A3)
			{
				// This reverses the formula: offset % 28 is the final, and offset / 28 is
				// initial·21 + medial. E.g. '각' = 0xAC01 gives 0, 0, 1.
				int cIdx = (uc1 - 0xAC00 - (uc1 - 0xAC00) % 28) / 28 / 21;
				int jIdx = (uc1 - 0xAC00 - (uc1 - 0xAC00) % 28) / 28 % 21;
				int jgIdx = (uc1 - 0xAC00) % 28;

				// 확인이 필요한 한글
				if (cIdx >= 0 && cIdx < ChoSung.Length && jIdx >= 0 && jIdx < JungSung.Length && jgIdx >= 0 && jgIdx < JongSung.Length + 1)
				{
					// 한글에 종성이 없을 때
					if (jgIdx == 0)
					{
						// 뒤에 종성 문자가 온다
						if (JongSung.ToList().Contains(c2))
						{
							// JongSung has no empty entry, so a syllable's final number is the
							// list index + 1.
							jgIdx = JongSung.ToList().IndexOf(c2);
							result[0] = 0xAC00 + (588 * cIdx) + (28 * jIdx) + (jgIdx + 1);
						}
						else // 중성일 수 있다
						{
							// 바로 뒤에 중성 문자가 와서 조합될 수 있을 때 (type1)
							int numJungResult = ConCatJungSung(jIdx, c2);
							if (numJungResult != -1)
							{
								jIdx = JungSung.ToList().IndexOf((char)numJungResult);
								result[0] = 0xAC00 + (588 * cIdx) + (28 * jIdx);
							}
						}
					}
					else // 한글에 종성이 있을 때
					{
						// 종성 뒤에 중성 문자가 온다
						// 종성은 2개일 수도 있는데 이를 초성으로 도치하거나(종성 하나 종성된 글자 한글자)
						// 종성을 분리한다(종성 두개 종성된 글자 두글자)
						if (JungSung.ToList().Contains(c2))
						{
							// Here jgIdx ≥ 1, so jgIdx - 1 is the list index.
							char JongChar = JongSung[jgIdx - 1];
							// 종성이 초성으로 쓰일 수 있는 홑받침일 때
							if (ChoSung.ToList().Contains(JongChar))
							{
								int cIndex = ChoSung.ToList().IndexOf(JongChar);
								int jIndex = JungSung.ToList().IndexOf(c2);
								// The single final moves to the new syllable, e.g. '각' + ㅏ gives
								// '가' and '가'.
								result[0] = 0xAC00 + (588 * cIdx) + (28 * jIdx);
								result[1] = 0xAC00 + (588 * cIndex) + (28 * jIndex);
							}
							else // 종성이 겹받침일 때
							{
								// result[0] 은 'ㄳ = [ㄱ, ㅅ]' 'ㄵ = [ㄴ, ㅈ]' 'ㄶ = [ㄴ, ㅎ]' 'ㄺ = [ㄹ, ㄱ]' 'ㄻ = [ㄹ, ㅁ]' 'ㄼ = [ㄹ, ㅂ]' 'ㄽ = [ㄹ, ㅅ]' 'ㄾ = [ㄹ, ㅌ]' 'ㄿ = [ㄹ, ㅍ]' 'ㅀ = [ㄹ, ㅎ]' 'ㅄ = [ㅂ, ㅅ]' 일 때
								// result[1] 은 새로운 result[0] 이 되어 초성이 뒤로 한자리 밀리면서 새로생긴 result[1]
								char[] split = SplitJongSung(JongChar);
								int jgIndex = JongSung.ToList().IndexOf(split[0]);  // ex) 'ㄳ' 은 ㄱ_ㅅ」
								int cIndex = ChoSung.ToList().IndexOf(split[1]);    // ex) ㄱ_「ㅅ」
								int jIndex = JungSung.ToList().IndexOf(c2);
								// The first half of a double final stays and the second starts the
								// new syllable, e.g. '값' + ㅏ gives '갑' and '사'.
								result[0] = 0xAC00 + (588 * cIdx) + (28 * jIdx) + (jgIndex + 1);
								result[1] = 0xAC00 + (588 * cIndex) + (28 * jIndex);
							}
						}

						// 바로 뒤에 종성 문자가 와서 조합될 수 있을 때 (type1)
						int numJongResult = ConcatJongSung(jgIdx, c2);
						if (numJongResult != -1)
						{
							jgIdx = JongSung.ToList().IndexOf((char)numJongResult);
							result[0] = 0xAC00 + (588 * cIdx) + (28 * jIdx) + (jgIdx + 1);
						}
					}
				}
			}

			return result;
		}
		/// <summary>
		/// Only the 11 double finals are mapped. Any other char yields two '\0'.
		/// </summary>
		private static char[] SplitJongSung(char c)
		{
			char[] result = new char[2];
			switch (c)
			{
				case 'ㄳ':
					result[0] = 'ㄱ';
					result[1] = 'ㅅ';
					break;
				case 'ㄵ':
					result[0] = 'ㄴ';
					result[1] = 'ㅈ';
					break;
				case 'ㄶ':
					result[0] = 'ㄴ';
					result[1] = 'ㅎ';
					break;
				case 'ㄺ':
					result[0] = 'ㄹ';
					result[1] = 'ㄱ';
					break;
				case 'ㄻ':
					result[0] = 'ㄹ';
					result[1] = 'ㅁ';
					break;
				case 'ㄼ':
					result[0] = 'ㄹ';
					result[1] = 'ㅂ';
					break;
				case 'ㄽ':
					result[0] = 'ㄹ';
					result[1] = 'ㅅ';
					break;
				case 'ㄾ':
					result[0] = 'ㄹ';
					result[1] = 'ㅌ';
					break;
				case 'ㄿ':
					result[0] = 'ㄹ';
					result[1] = 'ㅍ';
					break;
				case 'ㅀ':
					result[0] = 'ㄹ';
					result[1] = 'ㅎ';
					break;
				case 'ㅄ':
					result[0] = 'ㅂ';
					result[1] = 'ㅅ';
					break;
			}
			return result;
		}
		/// <summary>
		/// index is a JungSung position: 8 ㅗ, 13 ㅜ, 18 ㅡ. It returns the compound vowel's jamo
		/// code, or -1.
		/// </summary>
		private static int ConCatJungSung(int index, char c2)
		{
			// 쌍중성 조합
			// 현재 들어온 idx 끝에 이미 ㅗ 인경우
			if (index == 8)
			{
				// 조합가능한 읽기가 들어오는 걸 확인
				// ㅗ+ㅏ 를 ㅘ로
				if (c2 == 0x314F) { return 0x3158; }
				// ㅗ+ㅐ 를 ㅙ로
				if (c2 == 0x3150) { return 0x3159; }
				// ㅗ+ㅣ 를 ㅚ로
				if (c2 == 0x3163) { return 0x315A; }
				else { return -1; }
			}
			// 앞에 ㅜ 가 있는 경우
			if (index == 13)
			{
				// ㅜ+ㅓ 를 ㅝ로
				if (c2 == 0x3153) { return 0x315D; }
				// ㅜ+ㅔ 를 ㅞ로
				if (c2 == 0x3154) { return 0x315E; }
				// ㅜ+ㅣ 를 ㅟ로
				if (c2 == 0x3163) { return 0x315F; }
				else { return -1; }
			}
			// 앞에 ㅡ 가 있는 경우
			if (index == 18)
			{
				// ㅡ-ㅣ 를 ㅢ로
				if (c2 == 0x3163) { return 0x3162; }
				else { return -1; }
			}
			else
			{
				return -1;
			}
		}
		/// <summary>
		/// index is the 1-based final number: 1 ㄱ, 4 ㄴ, 8 ㄹ, 17 ㅂ. It returns the double final's
		/// jamo code, or -1.
		/// </summary>
		private static int ConcatJongSung(int index, char c2)
		{
			// 쌍종성 조합
			// c2는 자음인 경우만
			if (Consonants.ContainsValue(c2))
			{
				// +남은 종성이 ㄱ인 경우
				if (index == 1)
				{
					// ㄳ으로 리턴
					if (c2 == 'ㅅ') { return 0x3133; }
					else
					{
						return -1;
					}
				}

				// +남은 종성이 ㄴ인 경우
				if (index == 4)
				{
					// ㄵ으로 리턴
					if (c2 == 'ㅈ') { return 0x3135; }
					// ㄶ으로 리턴
					if (c2 == 'ㅎ') { return 0x3136; }
					else
					{
						return -1;
					}
				}

				// +남은 종성이 ㄹ인 경우
				if (index == 8)
				{
					// ㄺ으로 리턴
					if (c2 == 'ㄱ') { return 0x313A; }
					// ㄻ으로 리턴
					if (c2 == 'ㅁ') { return 0x313B; }
					// ㄼ으로 리턴
					if (c2 == 'ㅂ') { return 0x313C; }
					// ㄽ으로 리턴
					if (c2 == 'ㅅ') { return 0x313D; }
					// ㄾ으로 리턴
					if (c2 == 'ㅌ') { return 0x313E; }
					// ㄿ으로 리턴
					if (c2 == 'ㅍ') { return 0x313F; }
					// ㅀ으로 리턴
					if (c2 == 'ㅎ') { return 0x3140; }
					else
					{
						return -1;
					}
				}

				// +남은 종성이 ㅂ인 경우
				if (index == 17)
				{
					// ㅄ으로 리턴
					if (c2 == 'ㅅ') { return 0x3144; }
					else
					{
						return -1;
					}
				}
			}
			return -1;
		}
	}
}
