/*
 * Every property is a string, including amounts, so nothing here parses or calculates.
 */
namespace DomainClasses
{
public class StoreGetBasketViewModel
{
public string ID { get; set; }
public string Discount { get; set; }
public string Name { get; set; }
public string Number { get; set; }
public string Src { get; set; }
public string FinalTuition { get; set; }
public string Tuition { get; set; }
}

}
