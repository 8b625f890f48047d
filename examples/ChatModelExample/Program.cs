/*
 * Builds two people with friend lists and prints each property name that Ann's PropertyChanged
 * event reports while three of her properties are set. It then round-trips a list holding Ann
 * twice through DataContractSerializer in memory, prints what comes back, and checks whether Ann's
 * two entries return as one object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using ChatModel;

namespace ChatModelExample
{
    class Program
    {
        static void Main()
        {
            var ann = new Person("ann.png", "Ann", "ready", 1) { MemberID = 1, MemberName = "ann" };
            var bob = new Person(null, "Bob", "afk", 2) { MemberID = 2, MemberName = "bob" };
            ann.lsFriend.Add(new Friend { MemberID = 2, LoginStatus = 2 });
            bob.lsFriend.Add(new Friend { MemberID = 1, LoginStatus = 1, PlayingGame = "AOE" });

            ann.PropertyChanged += (s, e) => Console.WriteLine("changed: " + e.PropertyName);
            ann.PlayingGame = "AOE";
            ann.MemberLevel = 4;
            ann.Signature = null;

            var people = new List<Person> { ann, bob, ann };
            var serializer = new DataContractSerializer(typeof(List<Person>));
            var stream = new MemoryStream();
            serializer.WriteObject(stream, people);
            // Rewinds to the start, because WriteObject leaves the position at the end and
            // ReadObject reads from the current position.
            stream.Position = 0;
            var back = (List<Person>)serializer.ReadObject(stream);
            foreach (var p in back)
            {
                Console.WriteLine("{0} ({1}) level {2}, playing '{3}', signature '{4}', {5} friend(s)",
                    p.NickName, p.MemberName, p.MemberLevel, p.PlayingGame, p.Signature, p.lsFriend.Count);
            }
            Console.WriteLine("first and last are one object: " + ReferenceEquals(back[0], back[2]));
        }
    }
}
