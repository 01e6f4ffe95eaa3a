// Stand-in for the school portal: the endpoints that CodeClient.ClientsCode calls, and the payment gateway page.
// Lists and objects go out as a JSON string holding the JSON (the client reads a string first); nothing there → 404.
using System.Collections;
using System.Globalization;
using CodeClient.AppCode;
using DomainClasses;
using Newtonsoft.Json;

namespace Portal;

public static class PortalApp
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        if (builder.Configuration["urls"] == null) builder.WebHost.UseUrls("http://localhost:5080");
        builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
        var store = PortalStore.Load();
        builder.Services.AddSingleton(store);
        var app = builder.Build();
        var png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "blank.png"));
        var gate = new SemaphoreSlim(1);

        // One request at a time over the store; /api needs a live access token.
        app.Use(async (c, next) =>
        {
            await gate.WaitAsync();
            try
            {
                if (c.Request.Path.StartsWithSegments("/api"))
                {
                    var a = c.Request.Headers.Authorization.ToString().Split(' ', 2);
                    var s = a.Length == 2 && a[0].Equals("Bearer", StringComparison.OrdinalIgnoreCase)
                        ? store.Sessions.Find(x => x.Access == a[1] && x.Issued.AddSeconds(store.AccessTokenSeconds) > DateTime.UtcNow)
                        : null;
                    if (s == null) { c.Response.StatusCode = 401; return; }
                    c.Items[typeof(Session)] = s;
                }
                await next(c);
            }
            finally { gate.Release(); }
        });

        app.MapPost("/login", async (HttpRequest r) =>
        {
            var f = await r.ReadFormAsync();
            var s = (string)f["grant_type"] switch
            {
                "password" => store.Students.Find(x => x.UserName == f["username"] && x.Password == f["password"]) is { } st
                    ? new Session { UserId = st.UserId } : null,
                "refresh_token" => store.Sessions.Find(x => x.Refresh == f["refresh_token"]),
                _ => null
            };
            if (s == null) return Results.BadRequest(new { error = "invalid_grant" });
            store.Issue(s);
            return J(new { access_token = s.Access, refresh_token = s.Refresh });
        });
        app.MapPost("/api/user/logout", (HttpContext c) => { store.Sessions.Remove(Me(c)); return Results.Ok(); });
        app.MapGet("/api/user/GetUserId", (HttpContext c) =>
        {
            var st = store.StudentOf(Me(c).UserId);
            st.Info.UserId = st.UserId.ToString();
            st.Info.PicUrl = Pic(c.Request, "student" + st.UserId);
            st.Info.PicLogo = Pic(c.Request, "logo");
            return J(new { userId = st.UserId, info = JsonConvert.SerializeObject(st.Info) });
        });
        app.MapGet("/pictures/{name}", () => Results.File(png, "image/png"));
        // Shows only the order's number and amount, with no link or form, and takes no payment,
        // unlike a real payment gateway.
        app.MapGet("/gateway", (string poID) =>
        {
            var o = store.Orders.Find(x => x.PoID == poID);
            if (o == null) return Results.NotFound();
            var title = $"سفارش {o.PoID}، مبلغ {o.Amount.ToString("#,0", CultureInfo.InvariantCulture)} ریال";
            return Results.Content($"""
                <!DOCTYPE html><html lang="fa" dir="rtl"><head><meta charset="utf-8"><title>درگاه پرداخت: {title}</title></head>
                <body><h1>{title}</h1><p>این صفحه جایگزین درگاه پرداخت است و پرداختی انجام نمی‌دهد.</p>
                <p>Stand-in for the payment gateway: order {o.PoID}, amount {o.Amount} rials. It takes no payment.</p></body></html>
                """, "text/html; charset=utf-8");
        });

        var api = app.MapGroup("/api/basa");
        api.MapGet("/getmessage/{id}", (int id) => S(store.StudentOf(id)?.Messages));
        api.MapGet("/v2/NumberOfUnreadMessages/{id}", (int id) => J(store.StudentOf(id)?.Messages.Count(m => m.IsRead == false) ?? 0));
        api.MapPut("/SendMessage", (SendMessageViewModel m) =>
        {
            var st = store.StudentOf(m.UserId);
            st?.Messages.Where(x => Ids(m.Ids).Contains(x.ID.ToString())).ToList().ForEach(x => x.IsRead = true);
            return st == null ? Results.NotFound() : Results.Ok();
        });
        api.MapGet("/GetStudentCareer/{id}", (int id) => S(store.StudentOf(id)?.Careers));
        api.MapGet("/GetInstallmentSelect/{id}", (int id) => S(store.StudentOf(id)?.Installments));
        api.MapGet("/GetHistoryTracking/{id}", (int id) => S(store.StudentOf(id)?.Payments));
        api.MapGet("/GetGradeByStudent/{id}", (int id) =>
        {
            // Average, highest, lowest and rank are over every student who sat the same test.
            var grades = store.StudentOf(id)?.Grades;
            grades?.ForEach(g =>
            {
                var all = store.Students.SelectMany(s => s.Grades).Where(x => x.TestID == g.TestID).Select(x => x.Grade ?? 0).ToList();
                g.StudentID = id;
                g.AvgGrade = Math.Round(all.Average(), 2);
                g.MaxGrade = all.Max();
                g.MinGrade = all.Min();
                g.Rank = 1 + all.Count(x => x > g.Grade);
            });
            return S(grades);
        });
        api.MapGet("/GetDrpCareer/{id}", (int id) =>
            S(store.StudentOf(id)?.Careers.Select(c => new DrpGetCareerSelectedByStudentID { ID = c.CareerID, Name = c.CourseName }).ToList()));
        api.MapGet("/RollCallForEachStudent/{id}/{career}", (int id, int career) =>
        {
            var st = store.StudentOf(id);
            var rows = st?.RollCall.GetValueOrDefault(career);
            rows?.ForEach(r => { r.RowNumber = (rows.IndexOf(r) + 1).ToString(); r.CourseName = st.Careers.Find(c => c.CareerID == career)?.CourseName; });
            return S(rows);
        });
        api.MapGet("/GetAllContact/{id}", (int id) =>
        {
            var qs = store.StudentOf(id)?.Questions;
            var list = qs?.Select(q => new GetAllContactUsViewModel { Question = q.Text, Answer = q.Answer }).ToList();
            qs?.ForEach(q => q.Seen |= q.Answer != null);
            return S(list);
        });
        api.MapGet("/v2/NumberOfUnreadContactUs/{id}", (int id) =>
        {
            var qs = store.StudentOf(id)?.Questions.Where(q => q.Answer != null && !q.Seen).ToList() ?? new();
            return J(new { count = qs.Count, ids = string.Concat(qs.Select(q => q.ID + ",")) });
        });
        api.MapPost("/SendContactUs", (ContactUsViewModel m) =>
        {
            var st = store.StudentOf(int.Parse(m.UserId));
            st?.Questions.Add(new Question { ID = (int)store.Next(), Subject = m.Subject, Text = m.Text });
            return st == null ? Results.NotFound() : Results.Ok();
        });

        // Course registration: the courses not yet taken by the student; the invoice of the chosen ones (ids encrypted).
        api.MapGet("/GetCareerSelect/{id}", (int id) => S(store.StudentOf(id) is { } st
            ? store.OpenCourses.Where(c => !st.Careers.Exists(x => x.CareerID == c.Id)).ToList() : null));
        api.MapGet("/BeforePaymentCareer", (string id) => Invoice(Ids(id)
            .Select(e => store.OpenCourses.Find(c => c.Id == int.Parse(Dec(e)))).Where(c => c != null)
            .Select(c => (c.Id.ToString(), c.CourseName, c.Tuition, (decimal?)0))));

        // Services shop: groups, their products, baskets per guid, and the invoice of the student's basket lines.
        api.MapGet("/GetSpecialService", () => S(store.Services.Select(g => new GetSpecialServiceViewModel { ID = g.ID, Name = g.Name }).ToList()));
        api.MapGet("/GetByServiceId/{id}", (string id, HttpRequest r) =>
        {
            var products = store.Services.Find(g => g.ID == id)?.Products;
            products?.ForEach(p => p.Pic1ID = Pic(r, "product" + p.SpecialServiceID));
            return S(products);
        });
        api.MapPost("/SaveBasket", (string guid, string id, int num, int userid) =>
        {
            var pid = int.Parse(Dec(id));
            if (store.Product(pid) == null) return Results.NotFound();
            var lines = store.Baskets.TryGetValue(guid, out var b) ? b : store.Baskets[guid] = new();
            var line = lines.Find(l => l.SpecialServiceID == pid);
            if (line == null) lines.Add(line = new BasketLine { UserId = userid, SpecialServiceID = pid });
            line.Number += num;
            return Results.Ok();
        });
        api.MapGet("/GetBasket/{guid}", (string guid, HttpRequest r) => S(store.Baskets.GetValueOrDefault(guid)?.Select(l =>
        {
            var p = store.Product(l.SpecialServiceID);
            return new StoreGetBasketViewModel
            {
                ID = l.SpecialServiceID.ToString(), Name = p.Name, Number = l.Number.ToString(), Src = Pic(r, "product" + l.SpecialServiceID),
                Tuition = M(p.Tuition), Discount = M(p.DiscountCost), FinalTuition = M((p.Tuition - p.DiscountCost) * l.Number)
            };
        }).ToList()));
        IResult Delete(DeleteBasketViewModel m) =>
            store.Baskets.GetValueOrDefault(m.Guid ?? "")?.RemoveAll(l => Ids(m.SpecialServiceID).Contains(l.SpecialServiceID.ToString())) > 0
                ? Results.Ok() : Results.NotFound();
        api.MapPost("/DeleteBasket", Delete);
        api.MapPost("/AllDeleteBasket", Delete);
        api.MapGet("/BeforeSpecialService", (int userid, string id) => Invoice(Ids(id)
            .Select(e => store.Baskets.Values.SelectMany(b => b).LastOrDefault(l => l.UserId == userid && l.SpecialServiceID.ToString() == e))
            .Where(l => l != null)
            .Select(l =>
            {
                var p = store.Product(l.SpecialServiceID);
                return (l.SpecialServiceID.ToString(), p.Name, p.Tuition * l.Number, p.DiscountCost * l.Number);
            })));

        // Payment: an unpaid order, then the gateway's address for it (encrypted).
        api.MapGet("/FinalPayment", (int userid, string param, string id, long amount) =>
        {
            var o = new Order { PoID = store.Next().ToString(), UserId = userid, Kind = param, Ids = id, Amount = amount };
            store.Orders.Add(o);
            return J(new { poID = o.PoID, cost = o.Amount });
        });
        api.MapGet("/PaymentComplete", (string poID, HttpRequest r) => store.Orders.Find(o => o.PoID == poID) is { } o
            ? J(Authenticating.EncryptDES($"{r.Scheme}://{r.Host}/gateway?poID={o.PoID}&cost={o.Amount}"))
            : Results.NotFound());

        // Survey: the active poll, its results, one vote per user.
        api.MapGet("/v2/ListActivePoll", (string ip) => S(store.ActivePoll is { } p
            ? new ListActivePollViewModel
            {
                Id = p.Id, QuestionText = p.QuestionText, PublishDate = p.PublishDate, IsActive = true,
                Answers = p.Items.ToDictionary(i => i.Value, i => i.Key.ToString()), IsAnswered = p.Votes.ContainsKey(Dec(ip))
            }
            : null));
        api.MapGet("/v2/PollVoteResult", () => S(store.ActivePoll is { } p
            ? p.Items.Select(i => new VoteResultViewModel { ItemText = i.Value, NumVote = p.Votes.Values.Count(v => v == i.Key) }).ToList()
            : null));
        api.MapPost("/v2/AddPollVote", (AddPollVoteViewModel v) =>
            store.ActivePoll is { } p && p.Items.ContainsKey(v.PollItemID) && p.Votes.TryAdd(v.IP, v.PollItemID) ? Results.Ok() : Results.BadRequest());

        IResult Invoice(IEnumerable<(string Ids, string Name, decimal? Tuition, decimal? Discount)> rows)
        {
            var r = rows.ToList();
            if (r.Count == 0) return Results.NotFound();
            var summary = r.Select((x, n) => new SummaryViewModel { Id = n + 1, Ids = x.Ids, Name = x.Name, Tuition = M(x.Tuition), DisCount = M(x.Discount) });
            var factor = new FactorViewModel
            {
                TrackingCode = store.Next().ToString(), TrackingDate = DateTime.Now, Address = store.Address,
                Amount = (long)(r.Sum(x => x.Tuition - x.Discount) ?? 0)
            };
            return J(new { summery = JsonConvert.SerializeObject(summary), factor = JsonConvert.SerializeObject(factor) });
        }
        return app;
    }

    static Session Me(HttpContext c) => (Session)c.Items[typeof(Session)];
    static IResult J(object o) => Results.Content(JsonConvert.SerializeObject(o), "application/json; charset=utf-8");
    static IResult S(object o) => o == null || o is ICollection { Count: 0 } ? Results.NotFound() : J(JsonConvert.SerializeObject(o));
    static string M(decimal? d) => (d ?? 0).ToString("0.0000", CultureInfo.InvariantCulture);
    static string[] Ids(string s) => (s ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
    // Base64 in a query string arrives with '+' read as a space.
    static string Dec(string s) => Authenticating.DecryptDES(s.Replace(' ', '+'));
    static string Pic(HttpRequest r, string name) => $"{r.Scheme}://{r.Host}/pictures/{name}.png";
}
