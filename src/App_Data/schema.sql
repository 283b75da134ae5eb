-- Tables of the school/college management system, in their plainest form. Dates are stored as yyyy-MM-dd.
create table master_settings (settings varchar(100), value varchar(500));
create table college (college_code int primary key, collname varchar(200), affliatedby varchar(200), address1 varchar(200), address2 varchar(200),
    address3 varchar(200), district varchar(100), pincode varchar(20), email varchar(100), website varchar(100), left_logo image, right_logo image);
create table course (course_id int primary key, college_code int, course_name varchar(100));
create table department (degree_code int primary key, course_id int, Dept_Name varchar(100), duration int);
create table seminfo (degree_code int, batch_year int, semester int, start_date varchar(10), end_date varchar(10));
create table student (Roll_No varchar(30) primary key, Reg_No varchar(30), roll_admit varchar(30), stud_name varchar(100), college_code int,
    degree_code int, Batch_Year int, Current_Semester int, Sections varchar(10), adm_date varchar(10), dob varchar(10), Blood_Grp varchar(10),
    parent_name varchar(100), mother varchar(100), guardian_name varchar(100), parent_addressP varchar(200), Streetp varchar(100),
    Cityp varchar(100), Districtp varchar(100), parent_statep varchar(100), countryp varchar(100), parent_pincodep varchar(20),
    student_mobile varchar(20), parentF_Mobile varchar(20), parentM_Mobile varchar(20), guardian_mobile varchar(20), emailp varchar(100),
    emailM varchar(100), gurdian_email varchar(100), photo image);
create table attendance (Roll_No varchar(30), att_date varchar(10), present float);
create table subject (subject_no int primary key, subject_name varchar(100), degree_code int, batch_year int, semester int);
create table exam (exam_no int primary key, subject_no int, exam_name varchar(100), exam_date varchar(10), max_mark float);
create table mark (exam_no int, Roll_No varchar(30), marks_obtained float);
create table grade (from_mark float, to_mark float, grade varchar(10));
