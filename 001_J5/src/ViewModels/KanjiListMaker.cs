/*
 * Builds one fixed, ordered grid of single-character rows, divided into five sections, each headed
 * by a caller-supplied title row. GetRows is the only method. It takes the caller's title rows, a
 * view model and two shared lists. It wraps each hard-coded group of characters in a new row
 * object and passes every row the same three shared references. It returns the whole sequence as
 * one flat list in which title rows and character rows are interleaved. The list's order alone
 * defines how sections and characters are laid out. No state is kept between calls, so each call
 * builds every row again from scratch.
 */
using System.Collections.Generic;
using J5.Model.SQLEntities;

namespace J5.ViewModels
{
    /// <summary>
    /// Static holder for the row layout; it has no fields, so calls from any number of callers
    /// share nothing except the arguments they pass in.
    /// </summary>
    public static class KanjiListMaker
    {
        /// <summary>
        /// Returns a new flat list in which titleRows[0] through titleRows[4] each head one section
        /// of character rows. The title rows are inserted as the same objects the caller passed,
        /// not as copies. titleRows must hold at least five entries: with fewer, the indexer throws
        /// ArgumentOutOfRangeException, and a null titleRows throws NullReferenceException, before
        /// anything is returned. kanjiListViewModel, firstSingleKjWords and allLearnedProgs are
        /// forwarded unchanged to every row constructor. Every row therefore sees the same list
        /// instances, and any later change to those lists is visible to all rows built here.
        /// </summary>
        public static List<KanjiListRowData> GetRows(KanjiListViewModel kanjiListViewModel,
                                                List<KanjiListRowData> titleRows,
                                                List<W> firstSingleKjWords,
                                                List<Prog> allLearnedProgs)
        {

            // The collection initializer evaluates its elements strictly top to bottom, so list
            // position equals source order. For example, titleRows[0] lands at index 0 and the row
            // starting with 一 at index 1. The first section then has fourteen character rows at
            // indices 1 to 14, so titleRows[1] lands at index 15. Each row normally gets eight
            // characters. The last row of a section can be shorter, as with the six-character row
            // ending in 円 or the single 験. Every constructor runs eagerly during this call, so an
            // exception in any one of them aborts the whole method and no partial list is
            // returned.
            var kanjiListRowDLst = new List<KanjiListRowData>()
                                   {
                                           titleRows[0],
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "一", "二", "三", "四", "五", "六", "七", "八"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "九", "十", "口", "日", "白", "百", "千", "万"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "人", "分", "土", "時", "週", "月", "午", "年"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "今", "木", "田", "力", "前", "後", "先", "来"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "男", "女", "子", "父", "火", "水", "金", "本"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "川", "山", "雨", "花", "耳", "手", "足", "目"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "北", "南", "東", "西", "上", "下", "中", "右"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "左", "私", "半", "母", "毎", "何", "友", "気"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "生", "魚", "大", "天", "空", "電", "車", "言"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "語", "名", "店", "馬", "駅", "道", "社", "国"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "外", "学", "校", "入", "見", "門", "間", "聞"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "書", "読", "舌", "話", "買", "行", "出", "休"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "食", "飲", "立", "会", "多", "小", "少", "古"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "辛", "新", "安", "高", "長", "円"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           titleRows[1],
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "明", "朝", "曜", "昼", "夜", "夕", "去", "度"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "春", "夏", "秋", "冬", "色", "赤", "青", "黒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "家", "族", "親", "姉", "兄", "弟", "妹", "主"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "体", "心", "風", "海", "銀", "肉", "牛", "鳥"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "茶", "味", "飯", "室", "通", "員", "犬", "歌"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "音", "文", "服", "医", "旅", "屋", "英", "字"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "用", "世", "仕", "院", "使", "町", "物", "正"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "館", "場", "地", "真", "紙", "画", "悪", "洋"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "代", "図", "工", "界", "堂", "病", "理", "漢"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "元", "意", "野", "京", "開", "歩", "走", "止"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "売", "計", "住", "待", "始", "起", "答", "持"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "着", "教", "動", "集", "借", "死", "習", "注"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "急", "建", "終", "勉", "思", "考", "知", "写"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "映", "作", "試", "帰", "切", "者", "転", "貸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "送", "別", "運", "重", "楽", "早", "広", "強"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "近", "公", "有", "不", "以", "同", "自", "方"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "研", "究", "題", "事", "特", "無", "品", "質"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "問", "的", "可", "料", "業", "発", "身", "台"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "験"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           titleRows[2],
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "笑", "王", "部", "彼", "内", "実", "当", "戦"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "亡", "忙", "性", "対", "関", "感", "定", "合"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "政", "取", "所", "現", "最", "化", "民", "相"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "法", "全", "情", "向", "平", "成", "経", "信"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "面", "込", "連", "原", "顔", "機", "欠", "次"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "米", "数", "美", "回", "表", "声", "報", "要"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "変", "礼", "神", "記", "和", "引", "治", "決"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "太", "受", "解", "市", "期", "様", "活", "頭"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "組", "指", "説", "能", "葉", "流", "然", "初"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "在", "調", "議", "直", "夫", "選", "権", "利"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "制", "続", "石", "進", "伝", "加", "助", "点"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "産", "務", "件", "命", "番", "落", "付", "得"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "好", "違", "殺", "置", "返", "論", "示", "際"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "歳", "反", "形", "光", "首", "勝", "必", "係"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "由", "愛", "老", "都", "放", "確", "過", "約"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "状", "想", "官", "交", "配", "若", "資", "常"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "果", "呼", "共", "残", "判", "役", "他", "術"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "支", "両", "乗", "済", "供", "格", "打", "御"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "断", "式", "師", "告", "深", "存", "争", "覚"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "側", "飛", "参", "突", "容", "育", "構", "認"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "位", "達", "守", "満", "消", "任", "居", "予"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "路", "座", "客", "船", "追", "背", "観", "誰"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "息", "失", "良", "号", "職", "識", "警", "優"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "投", "局", "難", "種", "念", "寄", "商", "害"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "頼", "横", "増", "差", "苦", "収", "段", "俺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "渡", "与", "演", "備", "申", "例", "働", "景"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "抜", "遠", "絶", "負", "福", "球", "酒", "君"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "察", "望", "婚", "単", "押", "割", "限", "戻"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "科", "求", "談", "降", "妻", "岡", "熱", "浮"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "等", "末", "幸", "草", "越", "登", "類", "未"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "規", "精", "抱", "労", "処", "退", "費", "非"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "喜", "娘", "逃", "探", "犯", "薬", "園", "疑"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "緒", "静", "具", "席", "速", "舞", "宿", "程"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "倒", "寝", "宅", "絵", "破", "庭", "婦", "余"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "訪", "冷", "暮", "腹", "危", "許", "似", "険"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "財", "遊", "雑", "恐", "値", "暗", "積", "夢"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "痛", "富", "刻", "鳴", "欲", "途", "曲", "完"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "願", "罪", "陽", "散", "掛", "昨", "怒", "留"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "列", "雪", "払", "給", "敗", "捕", "忘", "晴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "因", "折", "迎", "悲", "港", "責", "除", "困"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "閉", "吸", "髪", "束", "眠", "易", "窓", "祖"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "勤", "昔", "便", "適", "吹", "候", "怖", "辞"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "否", "遅", "煙", "徒", "迷", "洗", "互", "才"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "更", "歯", "盗", "慣", "晩", "箱", "到", "頂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "杯", "皆", "招", "寒", "恥", "疲", "貧", "猫"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "誤", "努", "幾", "賛", "偶", "泳", "靴", "偉"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           titleRows[3],
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "軍", "兵", "島", "村", "戸", "武", "城", "糸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "総", "団", "線", "設", "勢", "党", "史", "営"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "府", "巻", "介", "臣", "蔵", "造", "根", "寺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "査", "将", "改", "県", "泉", "像", "細", "谷"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "奥", "再", "皿", "血", "竹", "算", "象", "清"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "技", "州", "貝", "領", "橋", "芸", "型", "香"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "里", "量", "久", "境", "比", "階", "区", "皮"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "波", "移", "域", "周", "接", "鉄", "頃", "材"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "個", "協", "各", "帯", "歴", "冊", "編", "衣"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "裏", "装", "省", "税", "競", "囲", "辺", "河"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "極", "防", "低", "林", "導", "森", "丸", "胸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "陸", "療", "諸", "管", "仲", "革", "担", "効"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "賞", "星", "復", "片", "並", "底", "温", "軽"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                       "録", "腰", "著", "乱", "章", "殿", "布", "角"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "仏", "永", "誌", "減", "略", "準", "委", "令"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "干", "刊", "焼", "圧", "額", "印", "池", "庫"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "農", "板", "恋", "羽", "専", "逆", "腕", "短"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "普", "岩", "児", "毛", "版", "宇", "況", "被"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "岸", "超", "豊", "含", "植", "補", "暴", "課"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "跡", "虫", "触", "玉", "震", "億", "肩", "劇"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "刺", "述", "輪", "浅", "純", "薄", "阪", "韓"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "固", "巨", "講", "舟", "般", "湯", "捨", "替"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "央", "骨", "齢", "照", "層", "弱", "築", "脳"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "航", "快", "翌", "旧", "筆", "換", "群", "爆"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "捜", "油", "叫", "伸", "承", "雲", "練", "紹"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "包", "庁", "測", "占", "混", "倍", "乳", "荒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                         "詰", "栄", "床", "則", "禁", "順", "枚", "厚"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "輸", "濃", "簡", "孫", "丈", "黄", "届", "絡"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "採", "傾", "鼻", "宝", "患", "延", "律", "希"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "甘", "湾", "沈", "販", "欧", "砂", "尊", "紅"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "複", "泊", "荷", "枝", "依", "幼", "斬", "勇"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "昇", "寿", "菜", "季", "液", "券", "祭", "袋"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "燃", "毒", "札", "狙", "脇", "卒", "副", "敬"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "針", "拝", "浴", "悩", "汚", "灯", "坊", "尻"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "涙", "停", "了", "汗", "郵", "幅", "童", "埋"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "闇", "棒", "貨", "肌", "臓", "塩", "均", "湖"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "損", "膝", "双", "軒", "績", "姓", "掘", "籍"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "珍", "訓", "預", "署", "漁", "緑", "畳", "咲"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "貿", "踊", "封", "兆", "柱", "駐", "祝", "炭"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "柔", "雇", "乾", "鋭", "氷", "隅", "募", "硬"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "塗", "憎", "泥", "脂", "粉", "詞", "筒", "掃"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "塔", "賢", "拾", "麦", "刷", "卵", "械", "祈"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "灰", "召", "溶", "磨", "粒", "喫", "机", "貯"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "匹", "綿", "贈", "凍", "瓶", "帽", "涼", "秒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "湿", "蒸", "菓", "耕", "鉱", "膚", "胃", "挟"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "郊", "銅", "鈍", "缶", "枯", "滴", "符", "軟"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "濯", "伺", "沸", "曇", "肯", "燥", "零", "坂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "畜", "隻"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           titleRows[4],
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "視", "独", "士", "結", "氏", "弓", "乙", "第"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "保", "羊", "義", "吉", "井", "汁", "張", "松"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "応", "態", "姿", "宮", "離", "基", "隊", "素"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "価", "又", "撃", "振", "証", "派", "僕", "紀"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "統", "器", "異", "護", "条", "源", "影", "眼"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "企", "津", "案", "巾", "策", "宗", "提", "刀"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "密", "司", "検", "沢", "秀", "興", "玄", "率"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "評", "監", "崎", "鮮", "激", "徳", "尚", "挙"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "志", "敷", "系", "織", "刈", "製", "端", "遺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "房", "街", "尾", "株", "従", "敵", "展", "描"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "修", "我", "載", "響", "秘", "攻", "健", "康"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "裁", "隠", "環", "爪", "援", "故", "幕", "督"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "施", "嫌", "継", "障", "貴", "整", "衆", "及"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "盛", "恵", "授", "弾", "養", "驚", "奈", "推"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "寸", "豆", "為", "雄", "弁", "妙", "模", "抗"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "級", "瞬", "称", "華", "傷", "筋", "訳", "射"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "善", "黙", "柄", "刑", "節", "脱", "厳", "博"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "奇", "忠", "染", "微", "標", "縁", "壁", "駆"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "麻", "甲", "迫", "踏", "討", "聖", "典", "剣"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "症", "納", "浜", "郷", "惑", "拠", "奉", "壊"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "益", "句", "属", "功", "賀", "堀", "泣", "憶"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "幹", "露", "矢", "至", "握", "儀", "襲", "徴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "丁", "救", "陰", "繰", "操", "騒", "己", "鬼"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "魔", "撮", "携", "隣", "宣", "遣", "訴", "茂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "釣", "誘", "核", "哲", "豪", "締", "鹿", "就"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "滅", "仰", "瀬", "致", "伏", "杉", "避", "揺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "執", "崩", "酸", "銃", "縄", "詩", "廃", "充"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "鏡", "仮", "吐", "請", "眺", "沖", "躍", "威"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "屈", "勘", "徹", "斉", "斎", "謝", "艦", "催"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "舎", "衝", "脚", "虎", "潮", "穴", "怪", "仙"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "輝", "緊", "唇", "狂", "奪", "診", "債", "鈴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "僧", "掲", "伯", "梅", "看", "摘", "項", "霊"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "垣", "慢", "扱", "如", "縮", "詳", "旦", "慮"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "雅", "砲", "懐", "愚", "駄", "奴", "銭", "抑"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "侍", "宙", "範", "潜", "酔", "呂", "亜", "沼"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "巡", "臭", "慶", "距", "侵", "僚", "悟", "裂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "尋", "旗", "票", "稲", "懸", "稿", "盤", "災"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "尽", "繁", "即", "帳", "飾", "沿", "獲", "伴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "狭", "添", "剤", "魅", "契", "邪", "挑", "免"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "択", "廊", "輩", "虚", "往", "趣", "索", "匂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "摩", "滑", "裸", "孝", "綱", "邸", "揚", "卓"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "墓", "耐", "臨", "献", "脈", "芝", "唱", "誕"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "貫", "偽", "奮", "桜", "熟", "排", "透", "棄"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "削", "奏", "麗", "逮", "誠", "炎", "椅", "寛"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "穂", "兼", "飼", "促", "彩", "暖", "俗", "傍"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "肝", "畑", "峰", "恩", "誇", "網", "渋", "魂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "牧", "控", "紛", "戒", "没", "既", "股", "脅"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "征", "覆", "郡", "丘", "佳", "叔", "託", "哀"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "肥", "朗", "慎", "眉", "拒", "概", "顧", "腐"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "挨", "拶", "却", "荘", "悔", "獄", "滞", "遇"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "淡", "購", "崇", "唯", "垂", "俳", "斜", "嬢"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "陥", "償", "鑑", "勧", "葬", "焦", "膨", "紫"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "鎌", "倉", "菌", "稼", "譲", "随", "遂", "冒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "翼", "凄", "序", "扉", "是", "賃", "澄", "殊"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "緩", "頑", "糖", "煮", "惨", "歓", "喉", "旨"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "凝", "圏", "拭", "堅", "壇", "呉", "暇", "塞"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "岳", "蹴", "鍵", "膳", "罰", "漏", "覧", "漂"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                       "寂", "嘆", "禅", "酷", "刃", "漫", "矛", "霧"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "暑", "猛", "棚", "袖", "壮", "旬", "彫", "鎖"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "潰", "縦", "粧", "慌", "穏", "枠", "謎", "誉"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "逸", "惜", "措", "琴", "拍", "稽", "礎", "遭"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "掌", "鍋", "据", "跳", "縛", "雷", "恨", "顕"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "殖", "寧", "湧", "巧", "浸", "隔", "班", "甚"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "獣", "疾", "塾", "撲", "塊", "絞", "履", "苗"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "冗", "陶", "励", "陳", "猿", "傘", "啓", "劣"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "殴", "盾", "衰", "滝", "慰", "蛇", "癖", "潤"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "鉢", "戯", "腸", "偏", "巣", "宴", "棟", "潔"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "膜", "乏", "舗", "睡", "賭", "括", "貢", "卑"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "貼", "挿", "翻", "枕", "錯", "謙", "蓄", "拓"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "鼓", "粋", "尉", "粘", "徐", "堪", "冠", "愉"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "尿", "顎", "誓", "憂", "糧", "架", "芽", "軸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "苛", "蓋", "盆", "凶", "裾", "幽", "凡", "暦"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "腫", "峠", "窮", "擦", "稚", "辱", "嵐", "憤"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "鬱", "疎", "雰", "肺", "拘", "頻", "豚", "鍛"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "繊", "縫", "把", "漬", "紳", "飽", "宛", "崖"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "峡", "溝", "朴", "瓦", "墨", "遍", "濁", "扇"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "拳", "堤", "阻", "虜", "鐘", "剰", "径", "培"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "砕", "絹", "譜", "陵", "痴", "笛", "唾", "塀"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "碁", "敢", "胴", "謡", "飢", "欄", "艶", "怠"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "欺", "泡", "諦", "餅", "寮", "厄", "瞳", "渦"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "襟", "吟", "衡", "呈", "隙", "懲", "幣", "箇"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "醜", "箸", "戚", "紺", "鋼", "褒", "赴", "妬"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "遮", "釜", "茎", "蔑", "嗅", "蜜", "戴", "宜"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "殻", "炊", "碑", "痩", "但", "奨", "薦", "閑"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "錠", "妨", "蜂", "弄", "罵", "鉛", "璧", "伎"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "曖", "昧", "餌", "岬", "暫", "爽", "諾", "芯"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "綻", "訂", "俵", "枢", "肘", "麓", "憧", "酌"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "渇", "慕", "婿", "慨", "侮", "該", "臆", "桟"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "溺", "賄", "汽", "昭", "佐", "媛", "岐", "梨"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "滋", "潟", "熊", "衛", "仁", "創", "后", "尺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "憲", "批", "拡", "揮", "樹", "皇", "盟", "磁"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "穀", "蚕", "閣", "陛", "且", "丙", "丹", "鞄"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "亀", "享", "亭", "伐", "併", "侯", "俊", "俸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "倣", "倫", "倹", "偵", "傑", "儒", "克", "冶"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "准", "凸", "凹", "剖", "剛", "劾", "勅", "勲"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "匠", "匿", "升", "卸", "厘", "叙", "吏", "唄"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "唆", "唐", "喚", "喝", "喪", "嗣", "嘱", "噴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "嚇", "囚", "坑", "坪", "堕", "塁", "塑", "塚"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "墜", "墳", "墾", "壌", "壱", "奔", "妃", "妄"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "妊", "妥", "姫", "姻", "娠", "娯", "婆", "媒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "嫁", "嫡", "孔", "孤", "宰", "宵", "寡", "審"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "尼", "屯", "帆", "帝", "帥", "幻", "庶", "庸"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "廉", "廷", "弊", "弐", "弔", "弥", "弦", "弧"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "彰", "循", "忌", "忍", "恒", "恭", "悠", "悦"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "悼", "惰", "愁", "慈", "憩", "憾", "懇", "扶"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "抄", "披", "抵", "抹", "抽", "拐", "拙", "拷"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "搬", "搭", "搾", "摂", "撤", "擁", "擬", "敏"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "斗", "斤", "斥", "旋", "旺", "昆", "晶", "暁"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "曹", "朕", "朱", "朽", "析", "某", "柳", "栓"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "栽", "桃", "桑", "棋", "棺", "椎", "楼", "槽"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "款", "殉", "江", "汰", "沙", "泌", "泰", "洞"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "洪", "浄", "浦", "浪", "涯", "淑", "渉", "渓"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "漆", "漠", "漸", "濫", "炉", "烈", "煩", "爵"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "牲", "犠", "狩", "猟", "猶", "珠", "瑠", "璃"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "璽", "畔", "畝", "疫", "痘", "痢", "癒", "盲"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "睦", "瞭", "矯", "硝", "硫", "礁", "祉", "祥"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "禍", "租", "秩", "穫", "窃", "窒", "窯", "竜"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "篤", "簿", "粗", "粛", "糾", "紋", "紡", "累"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "維", "緯", "繕", "繭", "罷", "羅", "翁", "耗"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "聴", "肖", "肢", "肪", "胆", "胎", "胞", "舶"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "艇", "芋", "芳", "菊", "薪", "薫", "藍", "藤"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "藩", "藻", "虐", "虞", "虹", "蚊", "蛍", "蛮"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "融", "衷", "裕", "褐", "覇", "訟", "詐", "詔"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "詠", "諭", "諮", "謀", "謁", "謄", "謹", "貞"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "賊", "賓", "賜", "賠", "賦", "赦", "践", "軌"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "較", "轄", "迅", "迭", "逐", "逓", "逝", "遵"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "遷", "還", "那", "邦", "郎", "郭", "酢", "酪"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "酬", "酵", "醸", "采", "釈", "銘", "鋳", "錦"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "錬", "鎮", "閥", "閲", "闘", "附", "陣", "陪"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "隆", "隷", "雌", "需", "霜", "韻", "須", "頒"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "餓", "駒", "騎", "騰", "髄", "鯨", "鶏", "鶴"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "埼", "栃", "茨", "阜", "串", "丼", "乞", "侶"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "傲", "僅", "冥", "刹", "剝", "勃", "勾", "呪"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "咽", "哺", "喩", "嘲", "堆", "塡", "妖", "嫉"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "彙", "怨", "恣", "惧", "慄", "憬", "拉", "挫"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "捉", "捗", "捻", "摯", "斑", "曽", "柵", "柿"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "桁", "梗", "楷", "毀", "氾", "汎", "沃", "淫"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "煎", "牙", "玩", "畏", "畿", "痕", "瘍", "窟"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "箋", "籠", "緻", "羞", "羨", "脊", "腎", "腺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "臼", "舷", "萎", "葛", "蔽", "訃", "詣", "詮"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "諧", "貌", "貪", "賂", "踪", "辣", "遜", "遡"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                           new KanjiListRowData(kanjiListViewModel,
                                                                new List<string>()
                                                                {
                                                                        "酎", "醒", "錮", "頓", "頰", "骸", "麺"
                                                                },
                                                                firstSingleKjWords, allLearnedProgs),
                                   };

            // Hands back the list built above. The caller owns it, and a later call builds a
            // separate list with fresh character rows but the same title row objects.
            return kanjiListRowDLst;
        }
    }
}
