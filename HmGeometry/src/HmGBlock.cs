using System.Collections.Generic;

namespace HmGeometry
{
    /// <summary>
    /// 블록 정의의 기하: 이름, 기준점, 구성 기하 객체
    /// </summary>
    public class HmGBlock
    {
        public string Name { get; set; }
        public HmPoint3D Origin { get; set; } = new HmPoint3D();
        public List<HmGEntity> Entities { get; } = new List<HmGEntity>();

        public HmGBlock(string i_name) { Name = i_name; }
    }
}
