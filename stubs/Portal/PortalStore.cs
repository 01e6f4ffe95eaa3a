// Stand-in for the school portal: its data, kept in memory and seeded from portal.json.
using DomainClasses;
using Newtonsoft.Json;

namespace Portal;

public class PortalStore
{
    /// <summary>Lifetime of an access token, counted from its issue, so a change applies to live tokens too.</summary>
    public double AccessTokenSeconds { get; set; }
    public string Address;
    public List<Student> Students = new();
    public List<CareerSelectViewModel> OpenCourses = new();
    public List<ServiceGroup> Services = new();
    public List<Poll> Polls = new();
    /// <summary>Basket guid → its lines.</summary>
    public Dictionary<string, List<BasketLine>> Baskets = new();
    /// <summary>Orders sent to the gateway; the gateway takes no payment, so none is paid.</summary>
    public List<Order> Orders = new();
    internal List<Session> Sessions = new();
    long seq = 100000;

    public static PortalStore Load() =>
        JsonConvert.DeserializeObject<PortalStore>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "portal.json")));

    public Student StudentOf(int userId) => Students.Find(s => s.UserId == userId);
    public Poll ActivePoll => Polls.Find(p => p.IsActive);
    public StoreGetByServiceIdViewModel Product(int specialServiceId) =>
        Services.SelectMany(g => g.Products).FirstOrDefault(p => p.SpecialServiceID == specialServiceId);
    internal long Next() => ++seq;

    internal void Issue(Session s)
    {
        s.Access = Guid.NewGuid().ToString("N");
        s.Refresh = Guid.NewGuid().ToString("N");
        s.Issued = DateTime.UtcNow;
        if (!Sessions.Contains(s)) Sessions.Add(s);
    }
}

public class Student
{
    public string UserName, Password;
    public int UserId;
    public StudentInformationViewModel Info;
    public List<MessagesViewModel> Messages = new();
    public List<SelectStudentCareerViewModel> Careers = new();
    public List<GradeGetByStudentViewModel> Grades = new();
    public List<InstallmentSelectViewModel> Installments = new();
    public List<HistoryTrackingViewModel> Payments = new();
    public List<Question> Questions = new();
    /// <summary>Career id → that course's roll-call rows.</summary>
    public Dictionary<int, List<RollCallForEachStudentViewModel>> RollCall = new();
}

public class Question
{
    public int ID;
    public string Subject, Text, Answer;
    /// <summary>The student has been shown the answer (GetAllContact marks it).</summary>
    public bool Seen;
}

public class ServiceGroup
{
    public string ID, Name;
    public List<StoreGetByServiceIdViewModel> Products = new();
}

public class Poll
{
    public long Id;
    public string QuestionText;
    public DateTime PublishDate;
    public bool IsActive;
    /// <summary>PollItemID → answer text.</summary>
    public Dictionary<long, string> Items = new();
    /// <summary>Voter (user id as text) → PollItemID.</summary>
    public Dictionary<string, long> Votes = new();
}

public class BasketLine
{
    public int UserId, SpecialServiceID, Number;
}

public class Order
{
    public string PoID, Kind, Ids;
    public int UserId;
    public long Amount;
}

class Session
{
    public int UserId;
    public string Access, Refresh;
    public DateTime Issued;
}
