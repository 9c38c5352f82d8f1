/*
 * Plain data classes for users, logs, study progress, vocabulary, dictionary entries, lessons,
 * comments, kanji data and drawing pass rates. Each class implements IWebModel and exposes only
 * public get/set properties, a parameterless constructor and convenience constructors. Most
 * content classes also pair an Update method, which copies content fields from another instance,
 * with an Equals overload that compares fields one by one. Several constructors fill timestamps
 * from the local clock and leave id at its default, so callers must set id themselves.
 */
using System;
using System.Collections.Generic;

using SQLite;




namespace WebModels
{
    public class User : IWebModel
    {
        /// <summary>
        /// Neither constructor assigns id, so it stays 0 until something else sets it.
        /// </summary>
        public uint id { get; set; }
        public int AppId { get; set; }
        public string iCloudUnid { get; set; }
        public string GoogleAccnt { get; set; }
        public uint UpdateNum { get; set; }
        public DateTime InstallDate { get; set; }
        public DateTime LastUpdate { get; set; }

        public User() { }
        /// <summary>
        /// Starts the update counter at 0 and reads DateTime.Now twice, once for InstallDate and
        /// once for LastUpdate, so the two local times can differ by a few ticks.
        /// </summary>
        public User(int AppId, string iCloudUnid, string GoogleAccnt)
        {
            this.AppId = AppId;
            this.iCloudUnid = iCloudUnid;
            this.GoogleAccnt = GoogleAccnt;
            UpdateNum = 0;
            InstallDate = DateTime.Now;
            LastUpdate = DateTime.Now;
        }

        /// <summary>
        /// Calling this always throws NotImplementedException; every class in this file defines the
        /// same member with the same behaviour.
        /// </summary>
        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }

    public class Log : IWebModel
    {
        public uint id { get; set; }
        public int appID { get; set; }
        public int uid { get; set; }
        public int eventID { get; set; }
        public string device { get; set; }
        public string iosVersion { get; set; }
        public DateTime event_time { get; set; }

        public Log() { }
        /// <summary>
        /// uid is set to 0 rather than taken from a parameter, and event_time takes the local time
        /// at construction, not a supplied time.
        /// </summary>
        public Log(int appID, int eventID, string device, string iosVersion)
        {
            this.appID = appID;
            uid = 0;
            this.eventID = eventID;
            this.device = device;
            this.iosVersion = iosVersion;
            event_time = DateTime.Now;
        }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }

    }
    /// <summary>
    /// Holds one user's progress as two parallel sets of level, pass time and next-review time, one
    /// set with the EToK prefix and one with KToE.
    /// </summary>
    public class Progress : IWebModel
    {
        public Progress() { }
        /// <summary>
        /// Copies every argument into a property; id is not a parameter and stays 0.
        /// </summary>
        public Progress(uint userId, int appID, string progUnid, uint updateVersion, int eToKLevel, DateTime eToKPass, DateTime eToKNextR, int kToELevel, DateTime kToEPass, DateTime kToENextR)
        {
            UserId = userId;
            this.appID = appID;
            ProgUnid = progUnid;
            UpdateVersion = updateVersion;
            EToKLevel = eToKLevel;
            EToKPass = eToKPass;
            EToKNextR = eToKNextR;
            KToELevel = kToELevel;
            KToEPass = kToEPass;
            KToENextR = kToENextR;
        }
        public uint id { get; set; }
        public uint UserId { get; set; }
        public int appID { get; set; }
        public string ProgUnid { get; set; }
        public uint UpdateVersion { get; set; }
        public int EToKLevel { get; set; }
        public DateTime EToKPass { get; set; }
        public DateTime EToKNextR { get; set; }
        public int KToELevel { get; set; }
        public DateTime KToEPass { get; set; }
        public DateTime KToENextR { get; set; }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    /// <summary>
    /// Pairs a user id with a list of Progress records; UserID is an int here while Progress.UserId
    /// is a uint.
    /// </summary>
    public class DirtyProgUpdateData : IWebModel
    {
        public int UserID { get; set; }
        public List<Progress> Progresses { get; set; }

        public DirtyProgUpdateData() { }
        /// <summary>
        /// Stores the caller's list reference, so later changes to that list are visible through
        /// Progresses.
        /// </summary>
        public DirtyProgUpdateData(int userID, List<Progress> progresses)
        {
            UserID = userID;
            Progresses = progresses;
        }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    /// <summary>
    /// A vocabulary entry with book position fields, core text fields, example sentences, optional
    /// dictionary links and KjApp-prefixed fields that can hold a second copy of the text.
    /// </summary>
    public class Vocab : IWebModel
    {
        public Vocab() { }
        /// <summary>
        /// Fixes JlptLevel, BookId and SubId at 1, copies kj, k, eng and notes into their KjApp
        /// counterparts, sets the four sentence fields to empty strings rather than null, and
        /// stamps DateAdded; the nullable ints stay null and the bools false.
        /// </summary>
        public Vocab(string kj, string k, string eng, string notes)
        {
            JlptLevel = 1;
            BookId = 1;
            SubId = 1;
            Kj = kj;
            KjAppKj = kj;
            K = k;
            KjAppK = k;
            Eng = eng;
            KjAppEng = eng;
            Notes = notes;
            KjAppSpecialType = notes;
            ESent1 = string.Empty;
            ESent2 = string.Empty;
            JSent1 = string.Empty;
            JSent2 = string.Empty;
            DateAdded = DateTime.Now;
        }
        /// <summary>
        /// Unlike the four-argument form, this leaves all KjApp string fields null and the Jisho
        /// fields null.
        /// </summary>
        public Vocab(int jlptLevel, int bookId, int subId, string kj, string k, string eng, string notes, string eSent1, string eSent2, string jSent1, string jSent2)
        {
            JlptLevel = jlptLevel;
            BookId = bookId;
            SubId = subId;
            Kj = kj;
            K = k;
            Eng = eng;
            Notes = notes;
            ESent1 = eSent1;
            ESent2 = eSent2;
            JSent1 = jSent1;
            JSent2 = jSent2;
            DateAdded = DateTime.Now;
        }
        /// <summary>
        /// Adds the dictionary id and reading index but does not set DateAdded, so it stays at
        /// default(DateTime), and the KjApp strings stay null.
        /// </summary>
        public Vocab(int jlptLevel, int bookId, int subId, string kj, string k, string eng, string notes, string eSent1, string eSent2, string jSent1, string jSent2, int jishoId, int JishoReadingIndex)
        {
            JlptLevel = jlptLevel;
            BookId = bookId;
            SubId = subId;
            Kj = kj;
            K = k;
            Eng = eng;
            Notes = notes;
            ESent1 = eSent1;
            ESent2 = eSent2;
            JSent1 = jSent1;
            JSent2 = jSent2;
            JishoID = jishoId;
            this.JishoReadingIndex = JishoReadingIndex;
        }

        /// <summary>
        /// Sets the KjApp strings from their own arguments instead of mirroring the core fields;
        /// DateAdded is again left at default(DateTime).
        /// </summary>
        public Vocab(int jlptLevel, int bookId, int subId, string kj, string k, string eng, string notes, string eSent1, string eSent2, string jSent1, string jSent2, int jishoId, int JishoReadingIndex, string kjAppKj, string kjAppK, string kjAppEng, string kjAppSpecialType)
        {
            JlptLevel = jlptLevel;
            BookId = bookId;
            SubId = subId;
            Kj = kj;
            K = k;
            Eng = eng;
            Notes = notes;
            ESent1 = eSent1;
            ESent2 = eSent2;
            JSent1 = jSent1;
            JSent2 = jSent2;
            JishoID = jishoId;
            this.JishoReadingIndex = JishoReadingIndex;
            KjAppKj = kjAppKj;
            KjAppK = kjAppK;
            KjAppEng = kjAppEng;
            KjAppSpecialType = kjAppSpecialType;
        }

        /// <summary>
        /// Copies content, Jisho and KjApp fields but not id, JlptLevel, BookId, SubId or
        /// DateAdded, so the entry keeps its identity and book position; updatedVocab must not be
        /// null.
        /// </summary>
        public void Update(Vocab updatedVocab)
        {
            Kj = updatedVocab.Kj;
            K = updatedVocab.K;
            Eng = updatedVocab.Eng;
            Notes = updatedVocab.Notes;
            ESent1 = updatedVocab.ESent1;
            ESent2 = updatedVocab.ESent2;
            JSent1 = updatedVocab.JSent1;
            JSent2 = updatedVocab.JSent2;
            JishoID = updatedVocab.JishoID;
            JishoKj = updatedVocab.JishoKj;
            JishoReadingIndex = updatedVocab.JishoReadingIndex;
            KjAppLvl = updatedVocab.KjAppLvl;
            KjAppOrder = updatedVocab.KjAppOrder;
            KjAppKj = updatedVocab.KjAppKj;
            KjAppK = updatedVocab.KjAppK;
            KjAppEng = updatedVocab.KjAppEng;
            KjAppSpecialType = updatedVocab.KjAppSpecialType;
            KjAppExclude = updatedVocab.KjAppExclude;
            KjAppAppendix = updatedVocab.KjAppAppendix;
            DuplicateFromPreviousLevel = updatedVocab.DuplicateFromPreviousLevel;
        }

        /// <summary>
        /// Overloads rather than overrides object.Equals, so collections using default equality
        /// ignore it. Compares book position and every field that Update copies, but not id or
        /// DateAdded. Strings use value comparison and nullable ints match when both are null. For
        /// example, an entry whose Notes is null does not equal one whose Notes is empty.
        /// </summary>
        public bool Equals(Vocab vocab)
        {
            return JlptLevel == vocab.JlptLevel &&
            BookId == vocab.BookId &&
            SubId == vocab.SubId &&
            Kj == vocab.Kj &&
            K == vocab.K &&
            Eng == vocab.Eng &&
            Notes == vocab.Notes &&
            ESent1 == vocab.ESent1 &&
            ESent2 == vocab.ESent2 &&
            JSent1 == vocab.JSent1 &&
            JSent2 == vocab.JSent2 &&
            JishoID == vocab.JishoID &&
            JishoKj == vocab.JishoKj &&
            JishoReadingIndex == vocab.JishoReadingIndex &&
            KjAppLvl == vocab.KjAppLvl &&
            KjAppOrder == vocab.KjAppOrder &&
            KjAppKj == vocab.KjAppKj &&
            KjAppK == vocab.KjAppK &&
            KjAppEng == vocab.KjAppEng &&
            KjAppSpecialType == vocab.KjAppSpecialType &&
            KjAppExclude == vocab.KjAppExclude &&
            KjAppAppendix == vocab.KjAppAppendix &&
            DuplicateFromPreviousLevel == vocab.DuplicateFromPreviousLevel;
        }
        public uint id { get; set; }
        public int JlptLevel { get; set; }
        public int BookId { get; set; }
        public int SubId { get; set; }
        public string Kj { get; set; }
        public string K { get; set; }
        public string Eng { get; set; }
        public string Notes { get; set; }
        public string ESent1 { get; set; }
        public string ESent2 { get; set; }
        public string JSent1 { get; set; }
        public string JSent2 { get; set; }

        /// <summary>
        /// Nullable so an entry can have no dictionary link; Equals treats two nulls as equal.
        /// </summary>
        public int? JishoID { get; set; }
        public string JishoKj { get; set; }
        public int? JishoReadingIndex { get; set; }
        public DateTime DateAdded { get; set; }
        public int? KjAppLvl { get; set; }
        public int? KjAppOrder { get; set; }
        public string KjAppKj { get; set; }
        public string KjAppK { get; set; }
        public string KjAppEng { get; set; }
        public string KjAppSpecialType { get; set; }
        public bool KjAppExclude { get; set; }
        public bool KjAppAppendix { get; set; }
        public bool DuplicateFromPreviousLevel { get; set; }

        /// <summary>
        /// Builds a one-line label from book position, text and meaning. With BookId 3, SubId 2, Kj
        /// "A", K "a", Eng "x" and Notes "n" it returns "3-2 - A [a] - x n".
        /// </summary>
        public string Summary
        {
            get
            {
                // When Kj is null or empty only K is shown, with no brackets.
                string kj_k = string.IsNullOrEmpty(Kj) ? K : Kj + " [" + K + "]";
                // A SubId of 0 drops the suffix, so BookId 3 gives "3"; any other SubId gives
                // "3-2" style.
                string book_ID = SubId == 0 ? string.Format("{0}", BookId) : string.Format("{0}-{1}", BookId, SubId);
                return book_ID + " - " + kj_k + " - " + Eng + " " + Notes;
            }
        }
        /// <summary>
        /// Joins the four sentences with single spaces; empty or null sentences still leave their
        /// separating spaces, so the result can contain runs of spaces.
        /// </summary>
        public string Summary2
        {
            get { return JSent1 + " " + JSent2 + " " + ESent1 + " " + ESent2; }
        }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    /// <summary>
    /// A dictionary entry whose constructor, unlike most here, takes id explicitly.
    /// </summary>
    public class Jisho : IWebModel
    {
        public Jisho() { }
        public Jisho(uint id, string kj, string k, int freq, string summary)
        {
            this.id = id;
            this.kj = kj;
            this.k = k;
            this.freq = freq;
            this.summary = summary;
        }
        /// <summary>
        /// Leaves id untouched while copying the other four fields.
        /// </summary>
        public void Update(Jisho updatedJisho)
        {
            kj = updatedJisho.kj;
            k = updatedJisho.k;
            freq = updatedJisho.freq;
            summary = updatedJisho.summary;
        }

        /// <summary>
        /// Includes id, so two entries with the same content but different ids are unequal even
        /// right after Update; the argument must not be null.
        /// </summary>
        public bool Equals(Jisho Jisho)
        {
            return id == Jisho.id &&
            kj == Jisho.kj &&
            k == Jisho.k &&
            freq == Jisho.freq &&
            summary == Jisho.summary;
        }
        public uint id { get; set; }
        public string kj { get; set; }
        public string k { get; set; }
        public int freq { get; set; }
        public string summary { get; set; }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    /// <summary>
    /// A lesson item placed by App, LevelIndex and LessonIndex.
    /// </summary>
    public class Lesson : IWebModel
    {
        public Lesson() { }
        public Lesson(string App, int LevelIndex, int LessonIndex, string Kj, string K, string Eng, string WordType, string Note)
        {
            this.App = App;
            this.LevelIndex = LevelIndex;
            this.LessonIndex = LessonIndex;
            this.Kj = Kj;
            this.K = K;
            this.Eng = Eng;
            this.WordType = WordType;
            this.Note = Note;
        }

        public void Update(Lesson updatedLesson)
        {
            App = updatedLesson.App;
            LevelIndex = updatedLesson.LevelIndex;
            LessonIndex = updatedLesson.LessonIndex;
            Kj = updatedLesson.Kj;
            K = updatedLesson.K;
            Eng = updatedLesson.Eng;
            WordType = updatedLesson.WordType;
            Note = updatedLesson.Note;
        }

        /// <summary>
        /// Compares every field except id, so equal content in different rows counts as equal.
        /// </summary>
        public bool Equals(Lesson lesson)
        {
            return App == lesson.App &&
            LevelIndex == lesson.LevelIndex &&
            LessonIndex == lesson.LessonIndex &&
            Kj == lesson.Kj &&
            K == lesson.K &&
            Eng == lesson.Eng &&
            WordType == lesson.WordType &&
            Note == lesson.Note;
        }
        public uint id { get; set; }
        public string App { get; set; }
        public int LevelIndex { get; set; }
        public int LessonIndex { get; set; }
        public string Kj { get; set; }
        public string K { get; set; }
        public string Eng { get; set; }
        public string WordType { get; set; }
        public string Note { get; set; }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    public class Comments : IWebModel
    {
        public Comments() { }
        /// <summary>
        /// myNotes is assigned its own current value and so remains null; status starts at 0, and
        /// ts and id stay at their defaults.
        /// </summary>
        public Comments(int appID, string addr, string msg)
        {
            this.appID = appID;
            this.addr = addr;
            this.msg = msg;
            myNotes = myNotes;
            status = 0;
        }
        /// <summary>
        /// Copies everything except id and appID.
        /// </summary>
        public void Update(Comments updatedComments)
        {
            addr = updatedComments.addr;
            msg = updatedComments.msg;
            status = updatedComments.status;
            myNotes = updatedComments.myNotes;
            ts = updatedComments.ts;
        }
        /// <summary>
        /// Compares id and appID as well as the fields Update copies, so Update alone does not make
        /// two records with different ids equal.
        /// </summary>
        public bool Equals(Comments comments)
        {
            return id == comments.id &&
            appID == comments.appID &&
            addr == comments.addr &&
            msg == comments.msg &&
            status == comments.status &&
            myNotes == comments.myNotes &&
            ts == comments.ts;
        }
        public uint id { get; set; }
        public int appID { get; set; }
        public string addr { get; set; }
        public string msg { get; set; }
        public string myNotes { get; set; }
        public int status { get; set; }
        public DateTime ts { get; set; }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet() { throw new NotImplementedException(); }
    }
    /// <summary>
    /// Kanji data keyed by num and kj; id is an int here, not a uint as in most other classes.
    /// </summary>
    public class KjData : IWebModel
    {
        public KjData() { }
        public KjData(int num, string kj, string data, string rels, bool needed, int jlpt, int strokes)
        {
            this.num = num;
            this.kj = kj;
            this.data = data;
            this.rels = rels;
            this.needed = needed;
            this.jlpt = jlpt;
            this.strokes = strokes;
        }
        /// <summary>
        /// Copies every field except id, the same set that Equals compares, so Update followed by
        /// Equals on the same pair returns true.
        /// </summary>
        public void Update(KjData updatedKjData)
        {
            num = updatedKjData.num;
            kj = updatedKjData.kj;
            data = updatedKjData.data;
            rels = updatedKjData.rels;
            needed = updatedKjData.needed;
            jlpt = updatedKjData.jlpt;
            strokes = updatedKjData.strokes;
        }
        public bool Equals(KjData kjData)
        {
            return num == kjData.num &&
            kj == kjData.kj &&
            data == kjData.data &&
            rels == kjData.rels &&
            needed == kjData.needed &&
            jlpt == kjData.jlpt &&
            strokes == kjData.strokes;
        }
        public int id { get; set; }
        public int num { get; set; }
        public string kj { get; set; }
        public string data { get; set; }
        public string rels { get; set; }
        public bool needed { get; set; }
        public int jlpt { get; set; }
        public int strokes { get; set; }

        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet()
        {
            throw new NotImplementedException();
        }
    }
    /// <summary>
    /// Tracks how often a kanji drawing was asked and answered wrongly.
    /// </summary>
    public class DrawPassRate : IWebModel
    {
        public DrawPassRate() { }
        /// <summary>
        /// PassRate is stored as given; nothing here derives it from AskedCount and WrongCount, so
        /// callers must keep the three consistent.
        /// </summary>
        public DrawPassRate(string Kj, int AskedCount, int WrongCount, int PassRate)
        {
            this.Kj = Kj;
            this.AskedCount = AskedCount;
            this.WrongCount = WrongCount;
            this.PassRate = PassRate;
        }
        public void Update(DrawPassRate updatedObject)
        {
            Kj = updatedObject.Kj;
            AskedCount = updatedObject.AskedCount;
            WrongCount = updatedObject.WrongCount;
            PassRate = updatedObject.PassRate;
        }
        /// <summary>
        /// Compares all fields except id; the argument must not be null.
        /// </summary>
        public bool Equals(DrawPassRate otherObject)
        {
            return Kj == otherObject.Kj &&
            AskedCount == otherObject.AskedCount &&
            WrongCount == otherObject.WrongCount &&
            PassRate == otherObject.PassRate;
        }
        public int id { get; set; }
        public string Kj { get; set; }
        public int AskedCount { get; set; }
        public int WrongCount { get; set; }
        public int PassRate { get; set; }

        /// <summary>
        /// Throws NotImplementedException whenever called, the same as in every other class here.
        /// </summary>
        public void DontForgetTheParameterlessConstructorAndPropertiesNeedGetSet()
        {
            throw new NotImplementedException();
        }
    }
}
